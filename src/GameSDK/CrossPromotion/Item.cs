/*
 * One promoted app: its id, icon sprite and store link.
 */
using UnityEngine;

namespace GameSDK.CrossPromotion
{
    public class Item
    {
        public string id;
        public Sprite image;
        public string link;
    }
}
