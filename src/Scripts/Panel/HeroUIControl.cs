/*
 * Caches the GameManager on Awake, loads the main-city prefab through the inherited LoadPrefab in
 * Start, and on destroy drops the reference and unloads unused assets. Of the network replies, a
 * HERO_INFO success does nothing and a NEWLEAD failure only logs an error.
 */
using UnityEngine;

/// <summary>
/// 主界面控制对象
/// </summary>
public class SummonerSystemControl : GameBehaviour
{

    GameManager myGameManager = null;

    void Awake()
    {
        InitGameManager(GameManager.Instance);
    }

    void Start()
    {
        LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge);
    }

    void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    void OnDestroy()
    {
        XTool.XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();       
    }

    void ClearAll()
    {
        
        myGameManager = null;

    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, warprotocol.SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.HERO_INFO:
                break;
        }
    }

    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.NEWLEAD:
                Debug.LogError("NEWlEAD  ERROR");
                break;
        }
    }

}
