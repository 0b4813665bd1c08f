/*
 * Scene singleton holding effect prefabs; EnemyCollisionBase spawns enemyDie from it.
 */
using SkyGameKit;
using UnityEngine;

public class EffectList : Singleton<EffectList>
{
    public Transform bossDie;
    public Transform enemyTriggerBullet;
    public Transform enemyDie;
}
