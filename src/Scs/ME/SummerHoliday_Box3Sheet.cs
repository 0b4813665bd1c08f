using System.Collections.Generic;

namespace Scs.ME
{
    public static class SummerHoliday_Box3Sheet
    {
        private static readonly Dictionary<int, SummerHolidayBoxRow> rows = new Dictionary<int, SummerHolidayBoxRow>
        {
            { 1, new SummerHolidayBoxRow("Gold", 10000, 40) },
            { 2, new SummerHolidayBoxRow("Gem", 80, 75) },
            { 3, new SummerHolidayBoxRow("DroneGeneralCard", 8, 100) }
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
