/*
 * Container for a promotion list payload: a version (0 until set), icon and fullscreen counts, the
 * raw items of each kind and the source json text. Both item lists start empty rather than null,
 * and ToString reports only the version and counts.
 */
using System.Collections.Generic;

namespace GameSDK.CrossPromotion
{
    public class ListAppsRawData
    {
        public int version;
        public int iconCount;
        public int fullscreenCount;

        public List<ItemContainerRaw> iconItemsRaw;
        public List<ItemContainerRaw> fullscreenItemsRaw;

        public string json;

        public ListAppsRawData()
        {
            version = 0;
            iconItemsRaw = new List<ItemContainerRaw>();
            fullscreenItemsRaw = new List<ItemContainerRaw>();
        }

        public override string ToString()
        {
            return "Version: " + version + ", IconCount: " + iconCount + ", FullscreenCount: " + fullscreenCount;
        }
    }
}
