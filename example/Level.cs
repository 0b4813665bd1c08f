/*
 * Builds the gameplay side of the scene. Managers runs once and creates two roots: an inactive
 * Prefabs root that holds templates, and a Level root that holds the scene anchors, effects, UI
 * panels, pools, player and dead zone. Boss, Meteor and Enemies each call Managers first. They
 * then put their templates under Prefabs, spawn live copies through the named pools, and give
 * those copies their paths. Boss also turns its skill plan into PhaseData, whose UnityEvents call
 * methods on the spawned boss.
 */
using PathologicalGames;
using SkyGameKit;
using StandIn;
using SWS;
using UnityEngine;
using UnityEngine.Events;

public static class Level
{
    /// <summary>
    /// Looked up by name on every access. It is null until Managers has built the root, and
    /// Managers relies on that to run only once.
    /// </summary>
    public static GameObject Prefabs
    {
        get { return Build.Find("Prefabs"); }
    }

    public static void Managers()
    {
        if (Prefabs != null)
        {
            return;
        }
        // Prefabs is never activated, so every template under it stays inactive in the hierarchy,
        // and Build.Find picks it only when no active object has the same name.
        GameObject prefabs = Build.Root("Prefabs");
        GameObject root = Build.Root("Level");
        MainScene main = Build.Add<MainScene>(root, "MainScene");
        // The four anchors sit in MainScene's local space: top at y 6, bottom at y -6, left at x
        // -3.5 and right at x 3.5.
        main.posAnchorTop = Build.Obj(main, "AnchorTop", 0, 6).transform;
        main.posAnchorBottom = Build.Obj(main, "AnchorBottom", 0, -6).transform;
        main.posAnchorLeft = Build.Obj(main, "AnchorLeft", -3.5f).transform;
        main.posAnchorRight = Build.Obj(main, "AnchorRight", 3.5f).transform;
        EffectList effects = Build.Add<EffectList>(root, "EffectList");
        effects.bossDie = Build.Add<ParticleSystem>(prefabs, "BossDieEffect").transform;
        effects.enemyDie = Build.Add<ParticleSystem>(prefabs, "EnemyDieEffect").transform;
        effects.enemyTriggerBullet = Build.Add<ParticleSystem>(prefabs, "HitEffect").transform;
        Build.Add<PanelUITop>(root, "PanelUITop").Set("lScore", Build.Add<UILabel>(root, "Score"));
        GameObject healbar = Build.Obj(root, "BossHealbar");
        Build.Add<PanelBossHealbar>(root, "PanelBossHealbar").Set("healbar", healbar).Set("lHP", Build.Add<UILabel>(healbar, "BossHP"));
        Build.Add<LevelManagerCore>(root, "LevelManagerCore");
        Build.Add<DataRemoteEnemy>(root, "DataRemoteEnemy");
        // The pools are named so that Build.Spawn can find them by the same string. EnemyPool,
        // PathPool and PlayerBulletPool are used below.
        foreach (string pool in new[] { "EnemyPool", "PathPool", "ExplosionPool", "PlayerBulletPool" })
        {
            Build.Add<SpawnPool>(root, pool);
        }
        Build.Add<UbhObjectPool>(root, "UbhObjectPool");
        Build.Obj(root, "Player", 0, -4).tag = "player";
        Build.Add<CircleCollider2D>(root, "DeadZone").tag = "DeadZone";
        // Other enemy guns find this bullet template later by its name, "EnemyBulletPrefab".
        Build.Add<UbhBullet>(prefabs, "EnemyBulletPrefab");
        BulletPlayerValue bullet = PlayerBullet("PlayerBulletPrefab", "PlayerBullet");
        BulletPlayerValue homing = PlayerBullet("HomingPrefab", "PlayerBulletHoming");
        BulletPlayerValue starBomb = PlayerBullet("StarBombPrefab", "PlayerBulletStarbomb");
        // Only the star bomb gets the extra BulletActiveSkillPlane8 component and its own
        // explosion effect.
        starBomb.gameObject.AddComponent<BulletActiveSkillPlane8>().explosion = Build.Add<ParticleSystem>(prefabs, "StarBombExplosion").transform;
        // Level is activated only after all its children exist, and before the spawns below, which
        // go through the pools under it.
        root.SetActive(true);
        // The four player bullets all start at (0, -3), one unit above the player at (0, -4).
        Build.Spawn<BulletPlayerValue>("PlayerBulletPool", bullet, "PlayerBullet1", 0, -3);
        Build.Spawn<BulletPlayerValue>("PlayerBulletPool", bullet, "PlayerBullet2", 0, -3);
        Build.Spawn<BulletPlayerValue>("PlayerBulletPool", homing, "Homing1", 0, -3);
        Build.Spawn<BulletPlayerValue>("PlayerBulletPool", starBomb, "StarBomb1", 0, -3);
    }

    /// <summary>
    /// Creates a bullet template under Prefabs with power 100, a circle collider and the given tag.
    /// </summary>
    private static BulletPlayerValue PlayerBullet(string name, string tag)
    {
        BulletPlayerValue bullet = Build.Add<BulletPlayerValue>(Prefabs, name);
        bullet.power = 100;
        bullet.gameObject.AddComponent<CircleCollider2D>();
        bullet.tag = tag;
        return bullet;
    }

    public static BossActionChange Boss()
    {
        Managers();
        GameObject bullet = Build.Find("EnemyBulletPrefab");
        BulletBoss11OverrideController overrideBullet = Build.Add<BulletBoss11OverrideController>(Prefabs, "Boss11BulletPrefab");
        overrideBullet.gameObject.AddComponent<UbhBullet>();
        overrideBullet.gun = Build.Gun(overrideBullet, "Boss11BulletGun", bullet);
        // Everything added to the prefab from here configures the template. Loop type, path and
        // phases are set on the spawned copy instead.
        GameObject prefab = Build.Obj(Prefabs, "BossPrefab");
        BossActionChange boss = prefab.AddComponent<BossActionChange>();
        prefab.AddComponent<BossTestCollision>();
        prefab.AddComponent<CheckEnemyInScene>();
        prefab.AddComponent<splineMove>().speed = 1;
        prefab.AddComponent<CircleCollider2D>();
        boss.maxHP = 1000;
        boss.currentHP = 1000;
        boss.effectSkill2 = Build.Many<ParticleSystem>(boss, "Skill2Effect", 3);
        boss.effGun2Phase2 = Build.Many<ParticleSystem>(boss, "Gun2Phase2Effect", 2);
        Build.Gun(boss, "BossGun", bullet);
        UbhShotCtrl fan = Build.Gun(boss, "BossFan", bullet);
        // Creates BossFan1 to BossFan3 as guns nested under BossFan, all firing the enemy bullet.
        for (int i = 1; i <= 3; i++)
        {
            Build.Gun(fan, "BossFan" + i, bullet);
        }
        // The dash gun fires the Boss11 override bullet, which has its own gun that fires the
        // plain enemy bullet.
        Build.Gun(boss, "BossDashGun", overrideBullet.gameObject);
        Build.Find("EnemyPool").AddComponent<LineRenderer>();
        // The boss path corners are (-2, 4), (2, 4), (2, 3) and (-2, 3). The boss spawns at (0,
        // 4), on the top edge of that path.
        PathManager path = Build.Path<PathManager>(Build.Find("Level"), "BossPath", -2, 4, 2, 4, 2, 3, -2, 3);
        boss = Build.Spawn<BossActionChange>("EnemyPool", boss, "Boss", 0, 4);
        boss.M_SplineMove.loopType = splineMove.LoopType.loop;
        boss.M_SplineMove.SetPath(path);
        // The guns are found by name after the spawn, and Build.Find prefers an active object over
        // the inactive template with the same name.
        boss.phaseData = Phases(boss, Build.Find<UbhShotCtrl>("BossGun"), Build.Find<UbhShotCtrl>("BossFan"), Build.Find<UbhShotCtrl>("BossDashGun"));
        return boss;
    }

    /// <summary>
    /// There are three phases, at hpPercent 100, 60 and 30. Every lambda captures the spawned boss,
    /// so the actions run on that copy. The first phase has no overrides and an override time of 0.
    /// Later phases add the Center and Dash overrides, with override times 6 and 4.
    /// </summary>
    private static PhaseData[] Phases(BossActionChange boss, UbhShotCtrl gun, UbhShotCtrl fan, UbhShotCtrl dash)
    {
        return new[]
        {
            Phase(100, 0, new ActionInOverride[0],
                Action("Skill1", () => boss.ShootSkill1("Skill1"), 2, 0, Shot(gun, 0.5f), Shot(gun, 0)),
                Action("Skill2", () => boss.ShootSkill2Phase1("Skill2"), 3, 0, Shot(fan, 0)),
                Action("Skill3", () => boss.ShootSkill3("Skill3"), 0, 4, Shot(gun, 0))),
            Phase(60, 6, new[]
                {
                    Override("Center", () => boss.OverrideSkill1("Center"), 1, 1.5f),
                    Override("Dash", () => boss.OverrideSkill2("Dash"), 2, 0, Shot(dash, 0))
                },
                Action("Skill2P2", () => boss.ShootSkill2Phase2("Skill2P2"), 2, 0, Shot(fan, 0)),
                Action("Skill4", () => boss.ShootSkill4("Skill4"), 0, 3, Shot(gun, 0))),
            Phase(30, 4, new[] { Override("Dash", () => boss.OverrideSkill2("Dash"), 2, 0, Shot(dash, 0)) },
                Action("Skill1", () => boss.ShootSkill1("Skill1"), 1, 2, Shot(gun, 0)))
        };
    }

    /// <summary>
    /// The override array and its time are wrapped together in an Override object, which becomes
    /// the phase's listactionOverride.
    /// </summary>
    private static PhaseData Phase(float hpPercent, float overrideTime, ActionInOverride[] overrides, params ActionInPhase[] actions)
    {
        return new PhaseData { hpPercent = hpPercent, listactionOverride = new Override { actionInOverride = overrides, timeValueOverride = overrideTime }, listActionInPhase = actions };
    }

    /// <summary>
    /// Looping is implied by the loop time. Skill3 with loop 4 gets isLoop true and timeLoop 4.
    /// Skill1 with loop 0 gets isLoop false.
    /// </summary>
    private static ActionInPhase Action(string name, UnityAction action, float next, float loop, params BulletData[] bullets)
    {
        return new ActionInPhase { actionName = name, action = Build.Event(action), timeNextAction = next, isLoop = loop > 0, timeLoop = loop, bulletData = bullets };
    }

    /// <summary>
    /// The duration becomes moveDuration. For example, Center moves for 1 and waits 1.5 before the
    /// next action.
    /// </summary>
    private static ActionInOverride Override(string name, UnityAction action, float duration, float next, params BulletData[] bullets)
    {
        return new ActionInOverride { actionOverrideName = name, action = Build.Event(action), moveDuration = duration, timeNextAction = next, bulletData = bullets };
    }

    /// <summary>
    /// The delay is the time before the next shot. Shot(gun, 0.5f) then Shot(gun, 0) fires twice,
    /// half a unit apart.
    /// </summary>
    private static BulletData Shot(UbhShotCtrl gun, float next)
    {
        return new BulletData { bulletInfo = gun, timeNextShoot = next };
    }

    /// <summary>
    /// Configures a meteor template with 100 HP, score 50, one gun, an animated body, an HP bar and
    /// a drop item. It then spawns a path copy and a meteor copy and puts the meteor on that path.
    /// </summary>
    public static MeteorController Meteor()
    {
        Managers();
        GameObject prefab = Build.Obj(Prefabs, "MeteorPrefab");
        prefab.AddComponent<splineMove>().speed = 2;
        MeteorController meteor = prefab.AddComponent<MeteorController>();
        meteor.maxHP = 100;
        meteor.currentHP = 100;
        meteor.score = 50;
        meteor.ID = "Meteor";
        meteor.timeActionPause = 1;
        meteor.newSpeed = 4;
        meteor.posStartPathLoop = new Vector3(0, 2);
        // This loop path is a Bezier path whose five points start and end at (0, 0).
        // posStartPathLoop is set to (0, 2), the path's third point.
        meteor.newPath_Loop = Build.Path<BezierPathManager>(Prefabs, "LoopPathPrefab", 0, 0, 2, 1, 0, 2, -2, 1, 0, 0).gameObject;
        meteor.gunCtrlList = new[] { Build.Gun(meteor, "MeteorGun", Build.Find("EnemyBulletPrefab")) };
        meteor.anim = Build.Add<Animator>(meteor, "MeteorBody");
        meteor.anim.gameObject.AddComponent<EnemyChangeAnimation>();
        meteor.enemyHpBarIns = Build.Add<EnemyHPbar>(meteor, "MeteorHPBar");
        prefab.AddComponent<EnemyDropItem>().item = Build.Obj(Prefabs, "DropItem");
        prefab.AddComponent<EnemyCollisionBase>();
        // The path template runs from (-3, 6) through (0, 3) to (3, 0). Its spawned copy goes
        // through PathPool, and the meteor spawns at (-3, 6), the path's first point.
        PathManager path = Build.Spawn<PathManager>("PathPool", Build.Path<PathManager>(Prefabs, "MeteorPathPrefab", -3, 6, 0, 3, 3, 0), "MeteorPath", 0, 0);
        meteor = Build.Spawn<MeteorController>("EnemyPool", meteor, "Meteor", -3, 6);
        meteor.M_SplineMove.SetPath(path);
        return meteor;
    }

    /// <summary>
    /// Builds a snake, a shield enemy and a rotating bullet directly under a new Enemies root, not
    /// as pooled templates. The root is activated before the snake gets its path.
    /// </summary>
    public static void Enemies()
    {
        Managers();
        GameObject root = Build.Root("Enemies");
        // The snake path corners are (-3, 5), (3, 5), (3, 0) and (-3, 0). The head starts at the
        // first corner.
        PathManager path = Build.Path<PathManager>(root, "SnakePath", -3, 5, 3, 5, 3, 0, -3, 0);
        GameObject head = Build.Obj(root, "Snake", -3, 5);
        head.AddComponent<splineMove>().speed = 2;
        SnakeSphereControl snake = head.AddComponent<SnakeSphereControl>();
        snake.spaceTail = 0.6f;
        // The head is the first entry in tails, followed by SnakeTail1 to SnakeTail4 at x -4 to
        // -7, one unit apart, while spaceTail is 0.6.
        snake.tails.Add(head);
        for (int i = 1; i <= 4; i++)
        {
            snake.tails.Add(Build.Obj(root, "SnakeTail" + i, -3 - i, 5));
        }
        CounterBugShieldControl shieldEnemy = Build.Add<CounterBugShieldControl>(root, "ShieldEnemy", 2, 3);
        shieldEnemy.guns = new[] { Build.Gun(shieldEnemy, "ShieldGun", Build.Find("EnemyBulletPrefab")) };
        // The shield child points back to its owning enemy through enemyObj.
        Build.Add<ShieldCollision>(shieldEnemy, "Shield").enemyObj = shieldEnemy;
        RotationBullet rotating = Build.Add<RotationBullet>(root, "RotatingBullet", -2, 2);
        rotating.transform.rotation = new Quaternion(0, 0, 0.3827f, 0.9239f);
        Build.Obj(rotating, "RotatingBulletChild");
        root.SetActive(true);
        // The path is set only after the Enemies root has been activated.
        snake.M_SplineMove.SetPath(path);
    }
}
