/*
 * Carries a player bullet's damage value and returns the bullet to PlayerBulletPool.
 */
using PathologicalGames;
using UnityEngine;

public class BulletPlayerValue : MonoBehaviour
{
    public int power;

    public void Despawn()
    {
        PoolManager.Pools["PlayerBulletPool"].Despawn(transform);
    }
}
