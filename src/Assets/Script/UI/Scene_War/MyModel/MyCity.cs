/*
 * Holds one city's war state as plain data: counters and times, plus lists of protocol messages
 * for defense times, defense positions and attack and defense rob reports. The lists start empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyCity
{
	public string sign;

	public int flushnum;

	public int nowtime;

	public int robnum;

	public int lastPlunderTime;

	public int type;

	public List<warprotocol.SCCityDefTime> citydeftime = new List<warprotocol.SCCityDefTime>();

	public List<warprotocol.SCCityDefPosInfo> citydefposinfo = new List<warprotocol.SCCityDefPosInfo>();

	public List<warprotocol.SCRobReport> attreport = new List<warprotocol.SCRobReport>();

	public List<warprotocol.SCRobReport> defreport = new List<warprotocol.SCRobReport>();
}
