/*
 * Shows a random NPC line above one of the first RoleCount children, hiding the previous line, and
 * reschedules itself every 4 to 6 seconds until destroyed.
 */
using UnityEngine;

/// <summary>
/// 主界面角色对话文本显示
/// </summary>
public class RoleTalk : MonoBehaviour {

    /// <summary>
    ///多少个角色
    /// </summary>
    public int RoleCount=3;
    int index;  
    int time=0;

	// Use this for initialization
	void Start ()
    {
        Invoke("WaitSpeak", 0);
    }


    void OnDestroy()
    {
        CancelInvoke();
    }

    void WaitSpeak()
    {
        transform.GetChild(index).Find("TalkText").gameObject.SetActive(false);
        index = Random.Range(0, RoleCount);
        time = Random.Range(4, 7);
        transform.GetChild(index).Find("TalkText").gameObject.SetActive(true);
        // Picks a key from 1 to Count inclusive, so the dictionary is read as keyed 1..Count.
        var randomIndex = Random.Range(1, GameManager.Instance.LocalPBNPCTellDictionary.Count+1);
        transform.GetChild(index).Find("TalkText").GetComponent<UILabel>().text = GameManager.Instance.LocalPBNPCTellDictionary[randomIndex].txt;
        Invoke("WaitSpeak", time);
    }


}
