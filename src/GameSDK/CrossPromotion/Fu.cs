/*
 * Passes a message straight to Unity's Debug.Log.
 */
using UnityEngine;

namespace GameSDK.CrossPromotion
{
    public static class Fu
    {
        public static void Log(string message)
        {
            Debug.Log(message);
        }
    }
}
