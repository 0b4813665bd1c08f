/*
 * Handles hits on the boss. Damage is taken from BossActionChange's HP, and a phase change
 * restarts its action schedule before the health bar updates. At zero HP the boss's collider is
 * disabled, its movement stopped and a death effect spawned. About 1.8 s later the boss dies,
 * credited to the player or the server. Lasers deal damage only while the game is playing and the
 * boss is on screen, and touching a DeadZone kills it outright.
 */
using DG.Tweening;
using PathologicalGames;
using SkyGameKit;
using UnityEngine;
using UnityEngine.Events;

public class BossTestCollision : EnemyCollisionBase
{
    private BossActionChange bossObj;
    private CheckEnemyInScene checkEnemyInScene;
    Transform transCache;
    Transform transParent;


    void Start()
    {
        transCache = transform;
        transParent = transCache.parent;
        bossObj = GetComponent<BossActionChange>();
        checkEnemyInScene = GetComponent<CheckEnemyInScene>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        base.OnTriggerEnter2D(col);

        if (col.tag == "DeadZone")
        {
            bossObj.Die(EnemyKilledBy.DeadZone);
        }
    }

    public override void TakeDamage(int damage, bool fromServer = false)
    {
        bossObj.currentHP -= damage;
        // A crossed phase threshold stops the old coroutines and starts the new phase's schedule.
        if (bossObj.CheckChangePhase())
        {
            bossObj.StartBossAction();
        }
        Singleton<PanelBossHealbar>.Instance.ChangeBossHealbar(bossObj.currentHP);
        if (bossObj.currentHP <= 0)
        {
            Singleton<PanelBossHealbar>.Instance.HideBossHealbar();
            // The collider stays off during the death delay and is re-enabled just before Die.
            bossObj.GetComponent<CircleCollider2D>().enabled = false;
            bossObj.M_SplineMove.Stop();
            Pool_EffectDie();
            // The bossDead flag is not set in EndLess, Events or Tournament modes.
            if (GameContext.modeGamePlay != GameContext.ModeGamePlay.EndLess && GameContext.modeGamePlay != GameContext.ModeGamePlay.Events && GameContext.modeGamePlay != GameContext.ModeGamePlay.Tournament)
            {
                Singleton<MainScene>.Instance.bossDead = true;
            }
            this.Delay(1.8f, () =>
            {
                bossObj.GetComponent<CircleCollider2D>().enabled = true;
                if (!fromServer)
                {
                    bossObj.Die(EnemyKilledBy.Player);
                }
                else
                {
                    bossObj.Die(EnemyKilledBy.Server);
                }
            });
        }
        else
        {
            TCore.SoundManager.SoundBullet_Enemy();
        }
    }
    public override void LaserOnOnLaserHitTriggeredEnemy(int laserPower = 150)
    {
        if (!Singleton<MainScene>.Instance.gameFinished && !Singleton<MainScene>.Instance.gameStopping)
        {
            if (SgkSingleton<LevelManagerCore>.Instance.GameState == GameStateType.Playing)
            {
                try
                {
                    if (checkEnemyInScene.enemyInScreen)
                        TakeDamage(laserPower);
                }
                catch (System.NullReferenceException)
                {

                    Debug.Log("Null LaserOnOnLaserHitTriggeredEnemy boss2");
                    // Logs and rethrows, so the exception still propagates.
                    throw;
                }
            }
        }
    }
    public override void Pool_EffectDie()
    {
        base.Pool_EffectDie();
        if (Singleton<EffectList>.Instance.bossDie != null)
        {
            // Spawns the bossDie effect from the "ExplosionPool" pool at the boss's position, then
            // plays it together with its child systems.
            Transform tranExplosion = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.bossDie, transform.position, Quaternion.identity);
            tranExplosion.GetComponent<ParticleSystem>().Play(true);
        }
    }
}
