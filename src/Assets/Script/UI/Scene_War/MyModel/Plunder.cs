/*
 * Holds one plunder target as plain data: player id, level, names, safe time, map position, and
 * lists of defense positions and defense info, which start empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class Plunder
{
	public int uid;

	public int lv;

	public string name;

	public string sign;

	public string armyname;

	public int safetime;

	public Vector2 position;

	public List<warprotocol.SCCityDefPosInfo> citydefposinfo = new List<warprotocol.SCCityDefPosInfo>();

	public List<warprotocol.SCCityDefInfo> citydefinfo = new List<warprotocol.SCCityDefInfo>();
}
