/*
 * Fills one row of a PVP battle report list. Awake caches labels and sprites found under fixed
 * child paths, so it must run before Init, which dereferences them. Init writes the enemy's data
 * from a OneReportInfo beside the local player's level, name and icon taken from
 * GameManager.Instance.UserInfo. OnDestroy drops the cached references.
 */
using UnityEngine;
using GameTool;
using warprotocol;

namespace PVPSystem
{
    public class UIBattleReportItem : MonoBehaviour
    {
        UILabel txtBattleTime;
        UILabel txtEnemyLv;
        UILabel txtEnemyName;
        UILabel txtBattleNum;
        UISprite sprEnemyIcon;
        UISprite sprEnemyBattleFlag;

        UILabel txtPlayerLv;
        UILabel txtPlayerName;
        UILabel txtPlayerRanking;
        UISprite sprPlayerIcon;
        UISprite sprPlayerBattleFlag;

        UISprite sprBattleWinFail;

        void Awake()
        {
            // Transform.Find returns null for a missing path, so a renamed child object makes
            // GetComponent throw here.
            txtBattleTime = this.transform.Find("txtTime").GetComponent<UILabel>();
            txtEnemyLv = this.transform.Find("Right/Level").GetComponent<UILabel>();
            txtEnemyName = this.transform.Find("Right/PlayerName").GetComponent<UILabel>();
            txtBattleNum = this.transform.Find("Right/txtBattleNum").GetComponent<UILabel>();
            sprEnemyIcon = this.transform.Find("Right/UserHead").GetComponent<UISprite>();
            sprEnemyBattleFlag = this.transform.Find("Right/Flag").GetComponent<UISprite>();

            txtPlayerLv = this.transform.Find("Left/Level").GetComponent<UILabel>();
            txtPlayerName = this.transform.Find("Left/PlayerName").GetComponent<UILabel>();
            txtPlayerRanking = this.transform.Find("Left/txtRainkNum").GetComponent<UILabel>();
            sprPlayerIcon = this.transform.Find("Left/UserHead").GetComponent<UISprite>();
            sprPlayerBattleFlag = this.transform.Find("Left/Flag").GetComponent<UISprite>();
            sprBattleWinFail = this.transform.Find("WinFont").GetComponent<UISprite>();
        }

        public void Init(OneReportInfo itemData)
        {
            // The 1000L literal makes the multiplication run in long before Tool.CovertDataTime is
            // called, so a combattime of 5 passes 5000. The result is shown in the device's local
            // time zone.
            txtBattleTime.text = Tool.CovertDataTime(itemData.combattime * 1000L).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
            txtEnemyLv.text = "Lv:" + itemData.rlv.ToString();
            txtEnemyName.text = itemData.rname;
            txtBattleNum.text = itemData.rcombat.ToString();
            sprEnemyIcon.spriteName = itemData.rresid.ToString();
            // The enemy and player flags mirror each other: on WIN each side takes the sprite the
            // other side gets otherwise.
            sprEnemyBattleFlag.spriteName =itemData.status == BattleReportStatus.WIN ? "201092" : "200571";
            txtPlayerLv.text = "Lv:" + GameManager.Instance.UserInfo.lv.ToString();
            txtPlayerName.text = GameManager.Instance.UserInfo.name;
            // The ranking comes from the report rather than from UserInfo.
            txtPlayerRanking.text = itemData.rank.ToString();
            sprPlayerIcon.spriteName = GameManager.Instance.UserInfo.iconId.ToString();
            sprPlayerBattleFlag.spriteName = itemData.status == BattleReportStatus.WIN ? "200571" : "201092";
            // The win or fail banner follows result, not status, so it can differ from the flags
            // above.
            sprBattleWinFail.spriteName = itemData.result == BattleResult.WIN ? "200573" : "200574";
        }

        void OnDestroy()
        {
            // After these are cleared, a later Init call would throw.
            txtBattleTime = null;
            txtEnemyLv = null;
            txtEnemyName = null;
            txtBattleNum = null;
            sprEnemyIcon = null;
            sprEnemyBattleFlag = null;
            txtPlayerLv = null;
            txtPlayerName = null;
            txtPlayerRanking = null;
            sprPlayerIcon = null;
            sprPlayerBattleFlag = null;
            sprBattleWinFail = null;
        }
    }
}
