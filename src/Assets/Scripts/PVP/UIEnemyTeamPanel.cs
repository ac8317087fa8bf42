/*
 * Fills a read-only view of an opponent's player details and nine-position lineup. Awake caches
 * the header labels, the icon sprite and the Team node found under FramePanel/Content, and makes
 * the close button play a click sound and destroy the whole panel. InitUI writes the opponent's
 * name, level, ranking, battle number and icon, then shows or hides each of the children Pos0 to
 * Pos8 depending on whether a hero stands there. InitUI relies on the references cached in Awake,
 * so it can only be called after the panel has awoken.
 */
using UnityEngine;
using GameData;
using warprotocol;

namespace PVPSystem
{
    /// <summary>
    /// 敌人队伍界面: 对手的信息和布阵(九个位置的武将头像与等级)
    /// </summary>
    public class UIEnemyTeamPanel : MonoBehaviour
    {
        private UILabel txtName;
        private UILabel txtLv;
        private UILabel txtRanking;
        private UILabel txtBattle;
        private UISprite sprIcon;
        private Transform teamParent;

        void Awake()
        {
            Transform content = transform.Find("FramePanel/Content");
            txtName = content.Find("UserHead/Name").GetComponent<UILabel>();
            txtLv = content.Find("UserHead/Lv").GetComponent<UILabel>();
            txtRanking = content.Find("UserHead/Ranking/Num").GetComponent<UILabel>();
            txtBattle = content.Find("UserHead/Battle/Num").GetComponent<UILabel>();
            sprIcon = content.Find("UserHead/Icon").GetComponent<UISprite>();
            teamParent = content.Find("Team");
            UIEventListener.Get(content.Find("btnClose").gameObject).onClick = go =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
                Destroy(gameObject);
            };
        }

        public void InitUI(UIPVPEnemyData data, SCArenaStartInfo startInfo)
        {
            txtName.text = data.Name;
            txtLv.text = string.Format("Lv{0}", data.Lv);
            txtRanking.text = string.Format("{0}", data.Ranking);
            txtBattle.text = string.Format("{0}", data.BattleNum);
            sprIcon.spriteName = string.Format("{0}", data.IconId);

            // pos runs 0 to 8, so the children must be named Pos0 to Pos8; a placement whose
            // heroid is 0 counts as an empty position.
            for (int pos = 0; pos < 9; pos++)
            {
                Transform item = teamParent.Find("Pos" + pos);
                OnePos onePos = startInfo.onepos.Find(a => a.pos == pos && a.heroid != 0);
                // A position is shown only when a placement exists and herolist also holds a hero
                // with that id; if either is missing the position is hidden.
                OneHero hero = onePos != null ? startInfo.herolist.Find(a => a.id == onePos.heroid) : null;
                item.gameObject.SetActive(hero != null);
                if (hero == null)
                {
                    continue;
                }
                PBGeneralsProperty heroProp = GameManager.Instance.LocalPBGeneralsDictionary[hero.id];
                int temp = 0;
                // A hero with convertnum above zero uses the ZS1Resources sprite, otherwise
                // Resources.
                item.Find("Icon").GetComponent<UISprite>().spriteName = string.Format("{0}", hero.convertnum > 0 ? heroProp.ZS1Resources : heroProp.Resources);
                // The level is worked out from experience using the "GeneralsExp" table; temp only
                // receives the ref output and is then dropped.
                item.Find("Lv").GetComponent<UILabel>().text = string.Format("Lv{0}", GameManager.Instance.LvByExp(hero.exp, ref temp, "GeneralsExp"));
            }
        }
    }
}
