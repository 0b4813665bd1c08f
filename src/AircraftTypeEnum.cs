/// <summary>
/// Numeric aircraft ids that also serve as AircraftSheet row keys, with no 4 or 5.
/// </summary>
public enum AircraftTypeEnum
{
    BataFD = 1,
    SkyWraith = 2,
    FuryOfAres = 3,
    MacBird = 6,
    TwilightX = 7,
    StarBomb = 8,
    IceShard = 9
}
