/*
 * Makes the cross-promotion persistent singleton available in this namespace, with the same
 * Component constraint.
 */
using UnityEngine;

namespace DorleNoGame.Tools
{
    public class PersistentSingleton<T> : GameSDK.CrossPromotion.PersistentSingleton<T> where T : Component
    {
    }
}
