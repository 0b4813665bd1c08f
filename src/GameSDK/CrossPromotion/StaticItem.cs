/*
 * Holds inspector-set promotion entries (sprite, name, id) in separate lists per platform and
 * kind. GetStaticIcon and GetStaticFullscreen return the iOS list when isIos is true and the
 * Android list otherwise, handing back the field itself rather than a copy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameSDK.CrossPromotion
{
    [System.Serializable]
    public class ItemElement
    {
        public Sprite image;
        public string name;
        public string id;
    }

    public class StaticItem : MonoBehaviour
    {
        public List<ItemElement> AndroidIcon, IosIcon;
        public List<ItemElement> AndroidFullscreen, IosFullscreen;

        public List<ItemElement> GetStaticIcon(bool isIos)
        {
            if (isIos)
            {
                return IosIcon;
            }
            return AndroidIcon;
        }
        public List<ItemElement> GetStaticFullscreen(bool isIos)
        {
            if (isIos)
            {
                return IosFullscreen;
            }
            return AndroidFullscreen;
        }
    }
}
