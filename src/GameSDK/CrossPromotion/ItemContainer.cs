/*
 * A promotion sprite paired with the action its button runs.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GameSDK.CrossPromotion
{
    public class ItemContainer
    {
        public Sprite image;
        public UnityAction btnAction;
    }
}
