/*
 * Decides whether the boss window stored at index 1 of the local boss settings covers the current
 * server time, using only the time of day of the stored open and close values.
 */
using System;
using UnityEngine;

public class ChallengeUIScene : UIScene
{
	public ChallengeUIScene()
	{
	}

	/// <summary>
	/// 世界Boss开启时间
	/// </summary>
	/// <returns><c>true</c>, if the world boss is currently open, <c>false</c> otherwise.</returns>
	public static bool IsWorldOpeningTime()
	{
		DateTime openTime = GameTool.Tool.GetTime(GameManager.Instance.LocalPBBossSystem[1].open);
		DateTime closeTime = GameTool.Tool.GetTime(GameManager.Instance.LocalPBBossSystem[1].close);
		DateTime now = GameTool.Tool.GetTime(GameManager.Instance.UserInfo.nowtime);
		// Keep only the clock times and place them on the current server date.
		openTime = new DateTime(now.Year, now.Month, now.Day, openTime.Hour, openTime.Minute, openTime.Second);
		closeTime = new DateTime(now.Year, now.Month, now.Day, closeTime.Hour, closeTime.Minute, closeTime.Second);
		
		// A window that passes midnight, e.g. 22:00–02:00: at 01:00 the opening moves to
		// yesterday, and at 23:00 the close moves to tomorrow. Equal times count as a full day.
		if (closeTime <= openTime)
		{
			if (now < closeTime)
				openTime = openTime.AddDays(-1);
			else
				closeTime = closeTime.AddDays(1);
		}

		TimeSpan toClose = closeTime.Subtract(now); //到结束时间
		TimeSpan sinceOpen = now.Subtract(openTime); //到开始时间
		
		// Strict comparisons make the exact open and close instants return false.
		return toClose.TotalSeconds > 0 && sinceOpen.TotalSeconds > 0;
	}
}
