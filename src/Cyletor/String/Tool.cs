/*
 * Static helpers for timed daily resets: checking whether a day boundary anchored at a reference
 * time lies between two moments, counting seconds left until a fixed hour of the day, and testing
 * whether a value falls in a half-open window.
 */
using System;

namespace cyletor
{
	public class Tool
	{
        public Tool()
        {
        }

        /// <summary>
        /// 判斷現在時是否是 {標定日} 過後
        /// </summary>
        public static bool IsCanFree(System.DateTime upTime, DateTime nowTime,DateTime fixTime) 
        {
            // The int cast drops the fraction, so each time maps to a whole day count from
            // fixTime; with fixTime at day 1 05:00, day 3 04:00 gives 1.96 → 1 and day 3 06:00
            // gives 2.04 → 2, which differ and return true.
            int lastDay = (int)upTime.Subtract(fixTime).TotalDays;
            int nextDay = (int)nowTime.Subtract(fixTime).TotalDays;

            if (lastDay == nextDay)
                return false;
            else
                return true;
        }      

        public static int GetSurpTime(System.DateTime NowDateTime,int fixHour)
        {
            int surp = 0;
            // At 22:30:00 with fixHour 5 this gives (24 − 17)·3600 − 1800 = 23400 s; when the hour
            // equals fixHour the count is a full day minus the elapsed minutes and seconds.
            if(NowDateTime.Hour >= fixHour)
                 surp = (24 - (NowDateTime.Hour - fixHour))*60*60 - (NowDateTime.Minute*60+NowDateTime.Second);
            else
                 surp = (fixHour-NowDateTime.Hour)*60*60 - NowDateTime.Minute*60 - NowDateTime.Second;
            return surp;
        }


        public static bool IsOpeningTime(int startTime, int lastTime, int nowTime)
        {
            // Start is inclusive and end exclusive.
            return startTime <= nowTime && lastTime > nowTime;
        }

	}

}
