/*
 * Fills one battle-result row from a BattleLiveProperty with both sides' icons and names and
 * win-dependent mask and info sprites. The owning list calls InitUI once after creating a row and
 * Dispose when the row is dropped, which starts the alpha tween and destroys the object shortly
 * after.
 */
using UnityEngine;

public class HeroLiveItem : MonoBehaviour
{
    [SerializeField]
    private UISprite enemyIcon;
    [SerializeField]
    private UISprite playerIcon;
    [SerializeField]
    private UISprite Mask;
    [SerializeField]
    private UISprite sprLiveInfo;
    [SerializeField]
    TweenAlpha tweenAlpha;
    [SerializeField]
    UILabel playName;
    [SerializeField]
    UILabel enemyName;
    [SerializeField]
    UISprite PlayMask;
    [SerializeField]
    UISprite EnemyMask;

    #region InitUI
    /// <summary>
    /// 做UI的填写
    /// </summary>
    public void InitUI(BattleSystemMachine.BattleLiveProperty liveProp)
    {
        // Icon sprite names are the numeric IDs as text, so each ID must match a sprite name in
        // the atlas.
        enemyIcon.spriteName = string.Format("{0}", liveProp.EnemyID);
        playerIcon.spriteName = string.Format("{0}", liveProp.PlayerID);
        Mask.spriteName = liveProp.IsPlayerWin ? "200539" : "200540";
        sprLiveInfo.spriteName = liveProp.IsPlayerWin ? "201113" : "201112";
        enemyName.text = liveProp.EnemyName;
        playName.text = liveProp.PlayerName;
    }

    /// <summary>
    /// 内部清理数据
    /// </summary>
    public void Dispose()
    {
        tweenAlpha.enabled = true;
        // Destruction is delayed 0.7 seconds so the just-enabled tween can play on screen first.
        Destroy(this.gameObject, 1f * 0.7f);
    }
    #endregion

    /// <summary>
    /// Maps quality 1 to 5 onto five sprite names; any other value falls through the switch and
    /// returns an empty string.
    /// </summary>
    private string SelectQulityColor(int qulity)
    {
        string color = string.Empty;
        switch (qulity)
        {
            case 1:
                color = "200307";
                break;
            case 2:
                color = "200308";
                break;
            case 3:
                color = "200309";
                break;
            case 4:
                color = "200310";
                break;
            case 5:
                color = "200311";
                break;
        }
        return color;
    }
    private void OnDestroy()
    {
        EnemyMask = null;
        PlayMask = null;
        enemyName = null;
        playName = null;
        enemyIcon = null;
        playerIcon = null;
        Mask = null;
        sprLiveInfo = null;
        tweenAlpha = null;

    }
}
