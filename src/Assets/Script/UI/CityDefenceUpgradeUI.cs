/*
 * Unity component that picks a case for each button click by the clicked GameObject's name.
 */
using UnityEngine;
using GameData;
using warprotocol;

public class CityDefenceUpgradeUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void OnClickButton(GameObject go)
	{
		// Renaming a button object breaks this string match.
		switch(go.name)
		{
		case "InstantlyBtn": //立即闭关
			break;
		case "CoinUpgradeBtn": //城防升级
			break;
		}
	}
	
	private void SetCityDefenceInfo()
	{
		
	}
}
