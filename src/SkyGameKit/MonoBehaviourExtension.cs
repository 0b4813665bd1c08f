using System;
using System.Collections;
using UnityEngine;

namespace SkyGameKit
{
    public static class MonoBehaviourExtension
    {
        public static void Delay(this MonoBehaviour behaviour, float seconds, Action action)
        {
            behaviour.StartCoroutine(WaitThen(seconds, action));
        }

        private static IEnumerator WaitThen(float seconds, Action action)
        {
            yield return new WaitForSeconds(seconds);
            action();
        }
    }
}
