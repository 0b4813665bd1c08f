/*
 * Runs a boss's attack schedule by health phase. The phaseData array lists HP-percent thresholds,
 * and each phase holds an optional override sequence plus an ordered list of normal actions.
 * StartBossAction clears the effects and coroutines, then plays the override sequence if the phase
 * has one and the normal list if not. The public Shoot and Override methods take an action name
 * and fetch that entry for the current phase through GetNumberPhase, which also rewrites the
 * stored phase. Override methods count themselves in dem, and spline movement and normal actions
 * resume only when OverrideSkill2 finishes with that count equal to the override list length.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using SkyGameKit;
using UnityEngine;
using UnityEngine.Events;

public class BossActionChange : BossAction
{
    /// <summary>
    /// Index 0 is the starting phase; higher indexes are reached as HP drops below their hpPercent.
    /// </summary>
    public PhaseData[] phaseData;
    LineRenderer line;




    /// <summary>
    /// Written by GetNumberPhase and CheckChangePhase; it keeps its last value when no threshold
    /// matches.
    /// </summary>
    [HideInInspector]
    public int phase;


    Transform player;
    bool isActionDone;
    float timer;
    bool isActionRunning;
    public ParticleSystem[] effectSkill2;
    public ParticleSystem[] effGun2Phase2;

    /// <summary>
    /// Five path points shared between the warning line and the DOPath in StartOverrideSkill2.
    /// </summary>
    private Vector3[] arrPoint = new Vector3[5];
    /// <summary>
    /// Counts override actions started since the last reset, compared against the override list
    /// length to decide when normal actions resume.
    /// </summary>
    private int dem;
    private Vector3 positionAppear;
    private Vector3 playerPosition;

    public override void Restart()
    {
        base.Restart();
        phase = 0;
        dem = 0;
    }
    public override void Die(EnemyKilledBy type = EnemyKilledBy.Player)
    {
        base.Die(type);
    }
    void Start()
    {
        // GetComponentInParent also checks this object before its parents.
        line = GetComponentInParent<LineRenderer>();
        player = GameObject.FindGameObjectWithTag("player").transform;
    }
    public int GetNumberPhase()
    {
        // Scans from the last phase down and stops at the first threshold crossed, so the deepest
        // phase wins. Example: maxHP 1000, hpPercent {100, 60, 30}, currentHP 500 gives phase 1,
        // because 500 < 300 fails and 500 < 600 holds. Index 0 is never tested.
        for (int i = phaseData.Length - 1; i > 0; i--)
        {
            if (currentHP < maxHP * phaseData[i].hpPercent / 100)
            {
                phase = i;
                break;
            }
        }
        return phase;
    }
    public ActionInOverride GetActionInOverride(string actionName)
    {
        int phase = GetNumberPhase();
        int index = 0;
        // The last entry with a matching name wins; with no match, entry 0 is returned, and an
        // empty list throws.
        for (int i = 0; i < phaseData[phase].listactionOverride.actionInOverride.Length; i++)
        {
            if (phaseData[phase].listactionOverride.actionInOverride[i].actionOverrideName.Equals(actionName))
            {
                index = i;
            }
        }
        return phaseData[phase].listactionOverride.actionInOverride[index];
    }
    public ActionInPhase GetActionInPhase(string actionName)
    {
        // Called for its side effect on the phase field, which the lookup below reads.
        GetNumberPhase();
        int index = 0;
        for (int i = 0; i < phaseData[phase].listActionInPhase.Length; i++)
        {
            if (phaseData[phase].listActionInPhase[i].actionName.Equals(actionName))
            {
                index = i;
            }
        }
        return phaseData[phase].listActionInPhase[index];
    }
    private void Update()
    {
        if (isActionRunning)
        {
            // Counts the override time down only while an override sequence is running;
            // StartNormalAction clears the flag.
            timer -= Time.deltaTime;
        }
    }
    /// <summary>
    /// Hides both skill effect sets, cancels every coroutine on this component, including loops
    /// and pending skill shots, and restarts the override count before picking override or normal
    /// actions for the current phase.
    /// </summary>
    public void StartBossAction()
    {

        foreach (ParticleSystem particle in effectSkill2)
        {
            particle.Stop();
            particle.gameObject.SetActive(false);
        }
        foreach (ParticleSystem particle in effGun2Phase2)
        {
            particle.Stop();
            particle.gameObject.SetActive(false);
        }
        StopAllCoroutines();
        dem = 0;
        int phase = GetNumberPhase();
        // With no override entries, the phase goes straight to its normal actions.
        if (phaseData[phase].listactionOverride.actionInOverride.Length == 0)
        {
            StartCoroutine(StartNormalAction());
        }
        else
        {
            timer = phaseData[phase].listactionOverride.timeValueOverride;
            isActionRunning = true;
            StartCoroutine(StartOverrideAction());
        }
    }
    public IEnumerator StartNormalAction()
    {
        int phase = GetNumberPhase();
        // Stops the override countdown in Update.
        isActionRunning = false;
        for (int i = 0; i < phaseData[phase].listActionInPhase.Length; i++)
        {
            if (phaseData[phase].listActionInPhase[i].isLoop == false)
            {
                phaseData[phase].listActionInPhase[i].action.Invoke();
            }
            else
            {
                StopCoroutine(StartLoopAction(phaseData[phase].listActionInPhase[i].actionName, phaseData[phase].listActionInPhase[i].timeLoop, phase));
                // Invokes the looped action once now, then schedules its repeats through
                // StartLoopAction.
                LoopAction(phaseData[phase].listActionInPhase[i].actionName, phaseData[phase].listActionInPhase[i].timeLoop, phase);
            }
            // The delay applies after looped and one-shot actions alike, so entries start one
            // after another.
            yield return new WaitForSeconds(phaseData[phase].listActionInPhase[i].timeNextAction);
        }
    }

    #region OverrideAction
    public IEnumerator StartOverrideAction()
    {
        int phase = GetNumberPhase();
        // Each override action fires, then waits its own timeNextAction; nothing here returns to
        // normal actions.
        for (int i = 0; i < phaseData[phase].listactionOverride.actionInOverride.Length; i++)
        {
            phaseData[phase].listactionOverride.actionInOverride[i].action.Invoke();
            yield return new WaitForSeconds(phaseData[phase].listactionOverride.actionInOverride[i].timeNextAction);
        }

    }
    #endregion
    #region ActionSkill1
    public void ShootSkill1(string actionName)
    {
        ShootGunInAction(actionName, GetNumberPhase());
    }
    #endregion
    #region ActionSkill2
    public IEnumerator StartShootSkill2Phase1(string actionName)
    {
        ActionInPhase action = GetActionInPhase(actionName);
        // Effects appear 0.2 s apart, then every child of each bulletInfo object starts shooting
        // 0.2 s after the previous one. The effects are hidden at the end even when bulletData is
        // null.
        if (action.bulletData != null)
        {
            foreach (ParticleSystem particle in effectSkill2)
            {
                particle.gameObject.SetActive(true);
                particle.Play();
                yield return new WaitForSeconds(0.2f);
            }
            foreach (BulletData bullet in action.bulletData)
            {
                UbhShotCtrl[] guns = new UbhShotCtrl[bullet.bulletInfo.gameObject.transform.childCount];
                for (int j = 0; j < guns.Length; j++)
                {
                    guns[j] = bullet.bulletInfo.gameObject.transform.GetChild(j).GetComponent<UbhShotCtrl>();
                    guns[j].StartShotRoutine();
                    yield return new WaitForSeconds(0.2f);
                }
            }
        }
        foreach (ParticleSystem particle in effectSkill2)
        {
            particle.Stop();
            particle.gameObject.SetActive(false);
        }
    }
    public void ShootSkill2Phase1(string actionName)
    {
        StartCoroutine(StartShootSkill2Phase1(actionName));
    }
    public IEnumerator StartShootSkill2Phase2(string actionName)
    {
        ActionInPhase action = GetActionInPhase(actionName);
        // Effects appear 0.1 s apart, every child gun starts in the same frame, and the effects
        // are hidden at once, all only when bulletData is set.
        if (action.bulletData != null)
        {
            foreach (ParticleSystem particle in effGun2Phase2)
            {
                particle.gameObject.SetActive(true);
                particle.Play();
                yield return new WaitForSeconds(0.1f);
            }
            foreach (BulletData bullet in action.bulletData)
            {
                UbhShotCtrl[] guns = new UbhShotCtrl[bullet.bulletInfo.gameObject.transform.childCount];
                for (int j = 0; j < guns.Length; j++)
                {
                    guns[j] = bullet.bulletInfo.gameObject.transform.GetChild(j).GetComponent<UbhShotCtrl>();
                    guns[j].StartShotRoutine();
                }
            }
            foreach (ParticleSystem particle in effGun2Phase2)
            {
                particle.Stop();
                particle.gameObject.SetActive(false);
            }
        }
    }
    public void ShootSkill2Phase2(string actionName)
    {
        StartCoroutine(StartShootSkill2Phase2(actionName));
    }
    #endregion
    #region ActionSkill3
    public void ShootSkill3(string actionName)
    {
        ShootGunInAction(actionName, GetNumberPhase());
    }
    #endregion
    #region ActionSkill4
    public void ShootSkill4(string actionName)
    {
        ShootGunInAction(actionName, GetNumberPhase());
    }
    #endregion
    public IEnumerator StartLoopAction(string actionName, float timeLoop, int phase)
    {
        // Waits timeLoop, then LoopAction fires the action and starts this again, so the loop runs
        // until the object is inactive or StartBossAction stops all coroutines.
        if (gameObject.activeInHierarchy)
        {
            yield return new WaitForSeconds(timeLoop);
            LoopAction(actionName, timeLoop, phase);
        }
        else
        {
            StopAllCoroutines();
        }
    }
    public void LoopAction(string actionName, float timeLoop, int phase)
    {
        ActionInPhase action = GetActionInPhase(actionName);
        action.action.Invoke();
        StartCoroutine(StartLoopAction(actionName, timeLoop, phase));
    }
    public void ShootGunInAction(string actionName, int phase)
    {
        ActionInPhase action = GetActionInPhase(actionName);
        if (action.bulletData == null)
        {
            return;
        }
        // Bullet entries fire in order, each followed by its timeNextShoot delay.
        BulletData[] bullets = action.bulletData;
        StartCoroutine(ShootBullet(bullets));
    }

    public IEnumerator ShootGunInOverrideAction(BulletData[] bulletData)
    {
        if (bulletData != null)
        {
            foreach (BulletData bullet in bulletData)
            {
                Debug.LogError(bullet.bulletInfo.name);
                bullet.bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(bullet.timeNextShoot);
            }
        }
    }
    public IEnumerator ShootBullet(BulletData[] bulletData)
    {
        if (bulletData != null)
        {
            foreach (BulletData bullet in bulletData)
            {
                bullet.bulletInfo.StartShotRoutine();
                yield return new WaitForSeconds(bullet.timeNextShoot);
            }
        }
    }


    public bool CheckChangePhase()
    {
        // The left operand reads the old phase before GetNumberPhase overwrites it, so this
        // returns true exactly when the phase has moved.
        if (phase != GetNumberPhase())
        {
            phase = GetNumberPhase();
            return true;
        }
        return false;
    }
    #region OverrideAction
    public void OverrideSkill1(string actionName)
    {
        dem++;
        ActionInOverride action = GetActionInOverride(actionName);
        // Movement along the spline is paused here and is resumed only at the end of
        // StartOverrideSkill2.
        M_SplineMove.Pause();
        // Moves to the world origin over moveDuration, with the override's ease set on the
        // sequence.
        DOTween.Sequence().Append(transform.DOMove(Vector3.zero, action.moveDuration, false)).SetEase(action.ease);
    }
    public void OverrideSkill2(string actionName)
    {
        dem++;
        StartCoroutine(StartOverrideSkill2(actionName));
    }
    public IEnumerator StartOverrideSkill2(string actionName)
    {
        // One candidate on each side at x = ±3.5, each with a random height from 1 to 5.
        Vector3[] listRandomPosition = new Vector3[]{
        new Vector3(-3.5f,Random.Range(1f,5f)),
        new Vector3 (3.5f,Random.Range(1f,5f)),

        };
        ActionInOverride action = GetActionInOverride(actionName);

        DOTween.Sequence().Append(transform.DOMove(new Vector3(0, 12), 1, false)).SetEase(action.ease).OnComplete(() =>
        {
            playerPosition = player.position;
            // Picks the side opposite the player.
            if (playerPosition.x > 0)
            {
                positionAppear = listRandomPosition[0];
            }
            else
            {
                positionAppear = listRandomPosition[1];
            }
            line.startWidth = 2;
            line.endWidth = 2;
            // Builds five points from the appear position toward the player, each one fifth of the
            // gap closer, so the last point stops short of the player. Example: appear (-3.5, 3),
            // player (1.5, -2) gives deltas (-1, 1) and points (-3.5,3), (-2.5,2), (-1.5,1),
            // (-0.5,0), (0.5,-1).
            float deltaX = (positionAppear.x - playerPosition.x) / 5;
            float deltaY = (positionAppear.y - playerPosition.y) / 5;
            for (int i = 0; i < 5; i++)
            {
                arrPoint[i] = new Vector3(positionAppear.x - deltaX * i, positionAppear.y - deltaY * i);
            }
            line.SetPositions(arrPoint);
            StartCoroutine(ScaleLine(2, line));
        });
        // Matches the one-second rise above; positionAppear and arrPoint read below are the values
        // its callback writes.
        yield return new WaitForSeconds(1);

        // Snaps to the appear point with a zero-length move, then follows the drawn line over
        // moveDuration.
        DOTween.Sequence().Append(transform.DOMove(positionAppear, 0)).Append(transform.DOPath(arrPoint, action.moveDuration, PathType.Linear, PathMode.Full3D, 10, null).OnWaypointChange(x =>
        {
            // Shoots the first bullet entry only after the reported waypoint index passes 1, so
            // the opening stretch of the path is shot-free.
            if (x > 1)
            {
                action.bulletData[0].bulletInfo.StartShotRoutine();
            }
        })).OnComplete(() =>
        {
            // Example: an override list of two entries raises dem to 2, which matches here and
            // returns the boss to its normal actions.
            if (dem == phaseData[GetNumberPhase()].listactionOverride.actionInOverride.Length)
            {
                dem = 0;
                M_SplineMove.Resume();
                StartCoroutine(StartNormalAction());
            }
            else
            {
                return;
            }
        });
    }
    public IEnumerator ScaleLine(float time, LineRenderer line)
    {
        // Takes width off in 0.02 steps every 0.02 s, so a width of 2 fades over about 2 s. The
        // final zero clears any float remainder.
        while (time > 0)
        {
            yield return new WaitForSeconds(0.02f);
            time -= 0.02f;
            line.startWidth = time;
            line.endWidth = time;
        }
        line.startWidth = 0;
        line.endWidth = 0;

    }
    #endregion
}
