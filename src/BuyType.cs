/// <summary>
/// Payment kinds; HangarValue maps sprites for Gold and Gem but not Dollar.
/// </summary>
public enum BuyType
{
    Gold,
    Gem,
    Dollar
}
