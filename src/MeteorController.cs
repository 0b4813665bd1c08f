/*
 * Drives a spline-moving enemy. On Start it scales its HP by game mode and difficulty. While its
 * renderer is visible it can fire its gun controllers, and it can pause its path, loop an attack
 * animation, switch to a pooled looping path, or change speed. The flags speedChanged,
 * pathLoopChanged and isShootLoop make those switches one-shot until Die clears them. Die also
 * restores the spline's loop mode and the speed captured in Awake, so a pooled instance starts
 * fresh when reused.
 */
using UnityEngine;
using System.Collections;
using SWS;
using PathologicalGames;
using SkyGameKit;
using TCore;

public class MeteorController : EnemyData
{
	[HideInInspector]
	public bool enemyIsInScene;
	private EnemyChangeAnimation enemyChangeAnimation;
	public UbhShotCtrl[] gunCtrlList;
	public EnemyHPbar enemyHpBarIns;
	private EnemyDropItem enemyDropItem;
	public Animator anim;

	private float speedStart;

	private float posTop;
	private float posBottom;
	private float posLeft;
	private float posRight;

	void Awake()
	{
		// Captured before any ChangeSpeed call, so Die can put the original spline speed back.
		speedStart = M_SplineMove.speed;

		enemyChangeAnimation = GetComponentInChildren<EnemyChangeAnimation>();
		enemyDropItem = GetComponent<EnemyDropItem>();
	}

	void Start()
	{
		ChangeDataByDifficult();

		posTop = SkyGameKit.Singleton<MainScene>.Instance.posAnchorTop.localPosition.y;
		posBottom = SkyGameKit.Singleton<MainScene>.Instance.posAnchorBottom.localPosition.y;
		posLeft = SkyGameKit.Singleton<MainScene>.Instance.posAnchorLeft.localPosition.x - 0.1f;
		posRight = SkyGameKit.Singleton<MainScene>.Instance.posAnchorRight.localPosition.x + 0.1f;

		// The HP bar tracks this enemy's transform from here on.
		if (enemyHpBarIns != null) enemyHpBarIns.baseEnemyTransIns = this.transform;
	}

	void OnBecameVisible()
	{
		// Unity calls this when any renderer on this object becomes visible to a camera; the flag
		// gates Shoot and the shoot loop.
		enemyInScreen = true;
	}

	void OnBecameInvisible()
	{
		enemyInScreen = false;
	}

	private bool enemyInScreen;

	void OnDisable()
	{
		StopAllCoroutines();
	}

	float valueAddHp;

	void ChangeDataByDifficult()
	{
		if (GameContext.modeGamePlay == GameContext.ModeGamePlay.Campaign)
		{
			switch (CacheGame.GetDifficultCampaign())
			{
			case "Normal":
				valueAddHp = DataRemoteEnemy.Instance.HP_Normal;
				break;
			case "Hard":
				valueAddHp = DataRemoteEnemy.Instance.HP_Hard;
				break;
			case "Hell":
				valueAddHp = DataRemoteEnemy.Instance.HP_Hell;
				break;
			default:
				break;
			}
		
			// The cast truncates toward zero, e.g. maxHP 100 with multiplier 1.5 gives 150, and a
			// level modifier of 1.2 then gives 180.
			this.maxHP = (int)(this.maxHP * valueAddHp);

			double valueAddForLevel = CacheGame.GetValueLevelModifiServer(CacheGame.GetCurrentLevel());
			this.maxHP = (int)(this.maxHP * valueAddForLevel);
			// currentHP is reset to the scaled maximum so the enemy starts at full health.
			this.currentHP = this.maxHP;
		}

		#region Endless
		if (GameContext.modeGamePlay == GameContext.ModeGamePlay.EndLess)
		{
			valueAddHp = DataRemoteEnemy.Instance.HP_Noel;

			this.maxHP = (int)(this.maxHP * valueAddHp);
			this.currentHP = this.maxHP;
		}
		#endregion
	}

	public void Shoot()
	{
		// The attack animation triggers even off screen; the guns start only while visible.
		anim.SetTrigger("isAttack1");

		if (enemyInScreen)
		{
			if (gunCtrlList != null)
			{
				foreach (UbhShotCtrl element in gunCtrlList)
				{
					element.StartShotRoutine();
				}
			}
		}
	}

	public void Change_Atk_To_Idle()
	{
		anim.SetTrigger("isIdle");
	}

	public void Pause()
	{
		M_SplineMove.Pause(0);
		if (this.gameObject.activeInHierarchy)
		{
			// Started by name so StopAllCoroutines in OnDisable or Die can cancel it; Unity cannot
			// start a coroutine on an inactive object, so the path then just stays paused.
			StartCoroutine("Resume", timeActionPause);
		}
	}

	IEnumerator Resume(float timeDelay)
	{
		yield return new WaitForSeconds(timeDelay);

		// If the object was deactivated during the wait, the path is left paused and pending
		// coroutines are dropped.
		if (this.gameObject.activeInHierarchy)
		{
			M_SplineMove.Resume();
		}
		else
		{
			StopAllCoroutines();
		}
	}

	public void PauseAndShoot()
	{
		// Nothing here resumes the spline; the attack animation sequence runs with movement
		// paused.
		M_SplineMove.Pause(0);
		enemyChangeAnimation.ChangeAnim_Atk_Step1();
	}

	private Transform tran_cache;
	private Transform tranParent_Cache;
	private bool isShootLoop;

	public void ShootLoop(float timeDelay)
	{
		if (isShootLoop == false)
		{
			// Transform and parent are cached once, on the first call only.
			tran_cache = transform;
			tranParent_Cache = tran_cache.parent;

			if (this.gameObject.activeInHierarchy)
			{
				StartCoroutine("StartShootLoop", timeDelay);
			}
			// Set even when the coroutine could not start, so later calls do nothing until Die
			// clears it.
			isShootLoop = true;
		}
	}

	IEnumerator StartShootLoop(float timeDelay)
	{
		enemyChangeAnimation.ChangeAnim_Atk_Step1();

		// Repeats every timeDelay seconds and leaves only when it finds the object inactive while
		// on screen; otherwise OnDisable or Die ends it.
		while (true)
		{
			yield return new WaitForSeconds(timeDelay);

			if (enemyInScreen)
			{
				if (this.gameObject.activeInHierarchy)
				{
					enemyChangeAnimation.ChangeAnim_Atk_Step1();
				}
				else
				{
					enemyChangeAnimation.StopAllCoroutines();
					StopAllCoroutines();
					break;
				}
			}
		}
	}

	private bool pathLoopChanged;

	public void ChangeToPathLoop()
	{
		if (pathLoopChanged == false)
		{
			if (newPath_Loop.name.Length < 1)
			{
				Debug.LogError("Da dien` new path vao turn chua???");
			}

			M_SplineMove.Stop();

			// The old path container is despawned only if PathPool owns it.
			if (PoolManager.Pools["PathPool"].IsSpawned(M_SplineMove.pathContainer.transform))
			{
				PoolManager.Pools["PathPool"].Despawn(M_SplineMove.pathContainer.transform);
			}

			M_SplineMove.moveToPath = true;
			M_SplineMove.loopType = SWS.splineMove.LoopType.loop;
			// A fresh copy of newPath_Loop is spawned at posStartPathLoop with the template's
			// rotation, and the spline loops on it.
			newPathTransform = PoolManager.Pools["PathPool"].Spawn(newPath_Loop.transform, posStartPathLoop, newPath_Loop.transform.rotation);

			BezierPathManager path = newPathTransform.GetComponent<BezierPathManager>();

			if (path != null)
			{
				// A Bezier path is calculated before it is assigned; without a BezierPathManager
				// the plain PathManager is used.
				path.CalculatePath();
				M_SplineMove.SetPath(path);
				
			}
			else
			{
				PathManager pathLine = newPathTransform.GetComponent<PathManager>();
				M_SplineMove.SetPath(pathLine);
			}

			pathLoopChanged = true;
		}
	}

	private bool speedChanged;

	public void ChangeSpeed()
	{
		if (speedChanged == false)
		{
			// A zero speed logs an error and leaves speedChanged false, so a later call can still
			// apply a speed.
			if (newSpeed == 0)
			{
				Debug.LogError("Chua truyen` newSpeed vao` turn manager");
			}
			else
			{
				M_SplineMove.ChangeSpeed(newSpeed);
				speedChanged = true;
			}
		}
	}


	public void DropItem()
	{
		enemyDropItem.Drop();
	}

	public override void Die(SkyGameKit.EnemyKilledBy type = SkyGameKit.EnemyKilledBy.Player)
	{
		if (PoolManager.Pools["EnemyPool"].IsSpawned(transform))
		{
			if (type == SkyGameKit.EnemyKilledBy.Player)
			{
				Singleton<PanelUITop>.Instance.SetTextScore(score);
				SoundManager.SoundEnemyDie();

				Singleton<MainScene>.Instance.numEnemyKilled++;

				if (this.ID == "Enemy3305_Nhangnangluong" && this.gameObject.GetComponentInChildren<Enemy305NhangnangluongFX>() != null)
				{
					this.gameObject.GetComponentInChildren<Enemy305NhangnangluongFX>().SetupWhenEnemyDie();
				}

				if (this.ID == "EnemyLaserRoundter" && this.gameObject.GetComponentInChildren<EnemyLaserRoundter>() != null)
				{
					this.gameObject.GetComponentInChildren<EnemyLaserRoundter>().StopShootLaserWhenDie();
				}
			}

			// Counted for any kill type, except for objects tagged Hazzard or once the game has
			// finished.
			if (this.gameObject.tag != "Hazzard" && Singleton<MainScene>.Instance.gameFinished == false)
			{
				Singleton<MainScene>.Instance.totalEnemyCanDie++;
			}
		}

		base.Die(type);

		// Looked up again here so the animation coroutines are stopped even if the component was
		// swapped or missing at Awake.
		this.enemyChangeAnimation = GetComponentInChildren<EnemyChangeAnimation>();

		if (this.enemyChangeAnimation != null)
		{
			this.enemyChangeAnimation.StopAllCoroutines();
		}

		this.syncAnimation = false;

		// Clearing these flags lets the one-shot path, speed and shoot-loop switches work again
		// after the object is respawned.
		this.speedChanged = false;
		this.pathLoopChanged = false;
		this.isShootLoop = false;
		this.M_SplineMove.moveToPath = false;
		this.M_SplineMove.loopType = splineMove.LoopType.none;

		this.M_SplineMove.ChangeSpeed(speedStart);

		StopAllCoroutines();
	}
}
