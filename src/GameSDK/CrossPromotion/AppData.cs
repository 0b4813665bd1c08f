/*
 * Persistent singleton holding the icon and fullscreen promotion entries that CrossPromotion.Run
 * fills.
 */
using System.Collections.Generic;

namespace GameSDK.CrossPromotion
{
    public class AppData : PersistentSingleton<AppData>
    {
        public List<ItemContainer> iconItems = new List<ItemContainer>();
        public List<ItemContainer> fullscreenItems = new List<ItemContainer>();
    }
}
