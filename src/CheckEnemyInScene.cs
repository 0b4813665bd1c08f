/*
 * Uses Unity's visibility callbacks to track whether any camera is rendering this object's
 * renderer.
 */
using UnityEngine;

public class CheckEnemyInScene : MonoBehaviour
{
    public bool enemyInScreen;

    private void OnBecameVisible()
    {
        enemyInScreen = true;
    }

    private void OnBecameInvisible()
    {
        enemyInScreen = false;
    }
}
