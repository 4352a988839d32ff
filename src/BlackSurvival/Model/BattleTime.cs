using System;

namespace BlackSurvival.Model
{
    /// <summary>
    /// Daily hours in which a beta mode can be entered, from startHour up to endHour (local time).
    /// </summary>
    public class BattleTime
    {
        public int startHour;
        public int endHour;

        /// <summary>
        /// True inside the hours; outside them msg tells the user when the mode opens.
        /// </summary>
        public bool IsEnterableTime(out string msg)
        {
            int hour = DateTime.Now.Hour;
            if (startHour <= hour && hour < endHour)
            {
                msg = string.Empty;
                return true;
            }

            msg = LocalizationDB.StringFormat("{0}시부터 {1}시까지 입장할 수 있습니다.", startHour, endHour);
            return false;
        }
    }
}
