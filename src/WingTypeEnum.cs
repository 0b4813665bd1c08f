public enum WingTypeEnum
{
    None,
    WingOfJustice,
    WingOfRedemption,
    WingOfResolution
}
