namespace SgkCore
{
    public enum EventItemType
    {
        XMas_2018
    }
}
