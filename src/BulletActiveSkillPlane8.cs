/*
 * Spawns a pooled explosion effect at this object's position, either at once or after a delay.
 */
using PathologicalGames;
using SkyGameKit;
using UnityEngine;

public class BulletActiveSkillPlane8 : MonoBehaviour
{
    public Transform explosion;

    public void StartExplosive(float delay)
    {
        // A delay of zero or less explodes at once instead of scheduling a call.
        if (delay > 0)
        {
            this.Delay(delay, Explode);
        }
        else
        {
            Explode();
        }
    }

    private void Explode()
    {
        // Play(true) also starts the child particle systems of the spawned effect.
        PoolManager.Pools["ExplosionPool"].Spawn(explosion, transform.position, Quaternion.identity).GetComponent<ParticleSystem>().Play(true);
    }
}
