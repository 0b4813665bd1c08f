/*
 * Result of a promotion data load; Run only ever reports Success.
 */
namespace GameSDK.CrossPromotion
{
    public enum LoadDataStatus
    {
        Success
    }
}
