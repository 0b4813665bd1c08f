using System.Collections.Generic;

namespace Scs.ME
{
    public static class SummerHoliday_Box2Sheet
    {
        private static readonly Dictionary<int, SummerHolidayBoxRow> rows = new Dictionary<int, SummerHolidayBoxRow>
        {
            { 1, new SummerHolidayBoxRow("Gold", 6000, 45) },
            { 2, new SummerHolidayBoxRow("Gem", 40, 80) },
            { 3, new SummerHolidayBoxRow("DroneGeneralCard", 4, 100) }
        };

        public static SummerHolidayBoxRow Get(int id)
        {
            return rows[id];
        }

        public static Dictionary<int, SummerHolidayBoxRow> GetDictionary()
        {
            return rows;
        }
    }
}
