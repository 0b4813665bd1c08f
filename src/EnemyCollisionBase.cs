/*
 * Applies player damage to the EnemyData on the same object and kills the enemy when its HP runs
 * out. Bullets arrive through the trigger and lasers through the laser hook, and both paths end in
 * TakeDamage.
 */
using PathologicalGames;
using SkyGameKit;
using UnityEngine;

public class EnemyCollisionBase : MonoBehaviour
{
    protected void OnTriggerEnter2D(Collider2D col)
    {
        // Only colliders carrying BulletPlayerValue count; the bullet is despawned after its
        // damage is applied.
        BulletPlayerValue bullet = col.GetComponent<BulletPlayerValue>();
        if (bullet != null)
        {
            TakeDamage(bullet.power);
            bullet.Despawn();
        }
    }

    /// <summary>
    /// Example: currentHP 100 and a 150 hit leave -50, so the effect plays and Die runs with the
    /// Player source.
    /// </summary>
    public virtual void TakeDamage(int damage, bool fromServer = false)
    {
        EnemyData enemy = GetComponent<EnemyData>();
        enemy.currentHP -= damage;
        if (enemy.currentHP <= 0)
        {
            // The death effect is spawned before Die, while the transform still has its position.
            // Die then refills HP and despawns the object.
            Pool_EffectDie();
            enemy.Die(fromServer ? EnemyKilledBy.Server : EnemyKilledBy.Player);
        }
    }

    public virtual void LaserOnOnLaserHitTriggeredEnemy(int laserPower = 150)
    {
        TakeDamage(laserPower);
    }

    public virtual void Pool_EffectDie()
    {
        Transform effect = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.enemyDie, transform.position, Quaternion.identity);
        effect.GetComponent<ParticleSystem>().Play(true);
    }
}
