/// <summary>
/// Item info kinds; Candy is the only value.
/// </summary>
public enum ItemInfoEnumType
{
    Candy
}
