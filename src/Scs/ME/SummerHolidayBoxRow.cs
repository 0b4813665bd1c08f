namespace Scs.ME
{
    public class SummerHolidayBoxRow
    {
        public string name;
        public int amount;
        public float total_percent;

        public SummerHolidayBoxRow(string name, int amount, float totalPercent)
        {
            this.name = name;
            this.amount = amount;
            total_percent = totalPercent;
        }
    }
}
