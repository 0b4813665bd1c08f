using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;
using SkyGameKit;
using TCore;

/// <summary>
/// Enemy shield trigger. It absorbs player projectiles, plays a hit effect and sound, and returns
/// the projectile to its pool.
/// </summary>
public class ShieldCollision : MonoBehaviour
{
	#region Attribute values
	/// <summary>
	/// Enemy's this object.
	/// </summary>
	public CounterBugShieldControl enemyObj;

	#endregion

	#region Unity Methods
	public void Pool_EffectTriggerBullet(Transform bulletTrans)
	{
		if (Singleton<EffectList>.Instance.enemyTriggerBullet != null)
		{
			// An already inactive bullet spawns no effect.
			if (bulletTrans.gameObject.activeInHierarchy)
			{
				Transform tranExplosion = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.enemyTriggerBullet, bulletTrans.position, Quaternion.identity);
				tranExplosion.GetComponent<ParticleSystem>().Play(true);
			}
		}
	}

	/// <summary>
	/// When enemy's shield catch a bullet.
	/// </summary>
	/// <param name="col">Bullet's collider.</param>
	public void OnTriggerEnter2D(Collider2D col)
	{
		#region Init game states
		#region Couldn't have other collition if this game state is false
		// Ignores collisions once the game is finished, while it is stopping, or outside the
		// Playing state.
		if (Singleton<MainScene>.Instance.gameFinished == true || Singleton<MainScene>.Instance.gameStopping == true || SgkSingleton<LevelManagerCore>.Instance.GameState != GameStateType.Playing)
		{
			return;
		}
		#endregion
		#endregion

		#region Main code
		// Init player's effection bullet.
		BulletPlayerValue bpv = col.GetComponent<BulletPlayerValue>();

		// Every projectile case despawns through bpv, so objects with these tags must carry
		// BulletPlayerValue.
		switch (col.tag)
		{

		case "ZoneCheckEnemyInScene":
			{
				Debug.LogError("inScene");
				break;
			}

		case "PlayerBullet":
			{
				Pool_EffectTriggerBullet(col.transform);

				// Play sound bullet trigger enemy's shield.
				SoundManager.SoundBullet_Enemy();

				bpv.Despawn();

				// Shield on.
				this.enemyObj.Shoot();

				break;
			}

		case "PlayerBulletBurstShot":
			{
				Pool_EffectTriggerBullet(col.transform);

				// Play sound bullet trigger enemy's shield.
				SoundManager.SoundBullet_Enemy();

				bpv.Despawn();

				// Shield on.
				this.enemyObj.Shoot();

				break;
			}

		case "PlayerBulletStarbomb":
			{
				// A star bomb is exploded with no delay before it is despawned.
				BulletActiveSkillPlane8 bullet = col.GetComponent<BulletActiveSkillPlane8>();
				bullet.StartExplosive(0.0f);

				Pool_EffectTriggerBullet(col.transform);

				// Play sound bullet trigger enemy's shield.
				SoundManager.SoundBullet_Enemy();

				bpv.Despawn();

				// Shield on.
				this.enemyObj.Shoot();

				break;
			}

		case "PlayerBulletHoming":
			{
				// Homing bullets are absorbed without calling enemyObj.Shoot, unlike the other
				// tags.
				Pool_EffectTriggerBullet(col.transform);

				// Play sound bullet trigger enemy's shield.
				SoundManager.SoundBullet_Enemy();

				bpv.Despawn();

				break;
			}

		case "PlayerBulletWindSlash":
			{
				Pool_EffectTriggerBullet(col.transform);

				// Play sound bullet trigger enemy's shield.
				SoundManager.SoundBullet_Enemy();

				bpv.Despawn();

				// Shield on.
				this.enemyObj.Shoot();

				break;
			}

		case "Wing2SmallBird":
			{
				Pool_EffectTriggerBullet(col.transform);

				// Play sound bullet trigger enemy's shield.
				SoundManager.SoundBullet_Enemy();

				bpv.Despawn();

				// Shield on.
				this.enemyObj.Shoot();

				break;
			}

		case "PlayerMissile":
			{
				Pool_EffectTriggerBullet(col.transform);

				// Play sound bullet trigger enemy's shield.
				SoundManager.SoundBullet_Enemy();

				bpv.Despawn();

				// Shield on.
				this.enemyObj.Shoot();

				break;
			}
		}

		#endregion

	}

	#endregion
}
