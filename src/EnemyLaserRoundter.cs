/*
 * Stops every coroutine on this component, then deactivates its GameObject.
 */
using UnityEngine;

public class EnemyLaserRoundter : MonoBehaviour
{
    public void StopShootLaserWhenDie()
    {
        StopAllCoroutines();
        gameObject.SetActive(false);
    }
}
