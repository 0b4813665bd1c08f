using System.Collections.Generic;

namespace Scs.ME
{
    public static class SummerHoliday_Box1Sheet
    {
        private static readonly Dictionary<int, SummerHolidayBoxRow> rows = new Dictionary<int, SummerHolidayBoxRow>
        {
            { 1, new SummerHolidayBoxRow("Gold", 3000, 50) },
            { 2, new SummerHolidayBoxRow("Gem", 20, 85) },
            { 3, new SummerHolidayBoxRow("DroneGeneralCard", 2, 100) }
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
