/*
 * Per-enemy state read by the other enemy components: HP, score, path settings and a cached
 * splineMove. Die ends an enemy by returning it to EnemyPool.
 */
using PathologicalGames;
using SkyGameKit;
using SWS;
using UnityEngine;

public class EnemyData : MonoBehaviour
{
    public int maxHP;
    public int currentHP;
    public int score;
    public string ID;
    public float timeActionPause;
    public GameObject newPath_Loop;
    public Vector3 posStartPathLoop;
    [HideInInspector] public Transform newPathTransform;
    public float newSpeed;
    [HideInInspector] public bool syncAnimation;
    private splineMove splineMoveCache;

    public splineMove M_SplineMove
    {
        get
        {
            // Looks the component up once and keeps it. If the lookup finds nothing, it is tried
            // again on the next read.
            if (splineMoveCache == null)
            {
                splineMoveCache = GetComponent<splineMove>();
            }
            return splineMoveCache;
        }
    }

    public virtual void Die(EnemyKilledBy type = EnemyKilledBy.Player)
    {
        // HP is refilled before the despawn, so a reused pooled instance starts at full health.
        currentHP = maxHP;
        PoolManager.Pools["EnemyPool"].Despawn(transform);
    }
}
