/*
 * Returns a product's localized price text from EasyMobile, or an empty string when the product
 * has no metadata.
 */
using EasyMobile;

namespace DorleNoGame.Tools
{
    public static class DortalorUtils
    {
        public static string GetIapLocalizedPrice(string productId)
        {
            ProductMetadata data = IAPManager.GetProductLocalizedData(productId);
            return data == null ? string.Empty : data.localizedPriceString;
        }
    }
}
