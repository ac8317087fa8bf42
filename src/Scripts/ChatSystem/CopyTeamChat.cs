/*
 * On enable, shows Panel_NewContent while a BattleScreen exists; on disable, clears
 * ChatManager.isHaveTeam unless intoTeamBattle is set.
 */
using UnityEngine;

public class CopyTeamChat : MonoBehaviour
{
	public static bool intoTeamBattle = false;
	
	void OnEnable()
	{
		intoTeamBattle = false;
		if(GameObject.Find("BattleScreen"))
		{
			UIManager.Instance.SetVisible("Panel_NewContent",true);
		}
	}
	
	void OnDisable()
	{
		if(!intoTeamBattle)
		{
			ChatManager.isHaveTeam = false;
		}
	}
}
