/*
 * Exercises the boss fight on a level boss whose collision component takes the damage. It covers
 * phase changes as HP falls past thresholds, death and the delayed despawn, and pooled override
 * bullets. It also checks override actions that run before the normal ones, and the conditions
 * under which laser hits and the dead zone act. Each test gets a fresh boss from the constructor,
 * which runs one frame and then sends OnBecameVisible before any action starts.
 */
using SkyGameKit;
using UnityEngine;
using StandIn;
using Xunit;

public class BossTests : GameTest
{
    private readonly BossActionChange boss;
    private readonly BossTestCollision hits;

    public BossTests()
    {
        boss = Level.Boss();
        hits = boss.GetComponent<BossTestCollision>();
        Host.Frame(0.02f);
        // Without this message the boss counts as off screen, and the laser cases show that an
        // off-screen boss takes no laser damage.
        boss.gameObject.SendMessage("OnBecameVisible");
    }

    [Fact]
    public void BossFightSwitchesPhaseByHpAndDiesAfterTheExplosion()
    {
        boss.StartBossAction();
        Assert.Equal(1, Bullets());
        // A player bullet is used up on contact and costs 100 HP, so 1000 drops to 900 and the
        // bullet object is hidden.
        boss.gameObject.SendMessage("OnTriggerEnter2D", Find<Collider2D>("PlayerBullet1"));
        Assert.False(Shown("PlayerBullet1"));
        Assert.Equal("900", Text("BossHP"));
        Assert.Contains("Sound Bullet_Enemy", Host.Log);
        // 650 more leaves 250 of 1000, which is below the deepest threshold, so the phase goes to
        // 2 in one hit.
        hits.TakeDamage(650);
        Assert.Equal(2, boss.phase);
        Assert.Equal("250", Text("BossHP"));
        Host.Run(3.5f);
        // The last 250 HP come from a laser hit, so death is also reached through the laser path
        // and not only through TakeDamage.
        hits.LaserOnOnLaserHitTriggeredEnemy(250);
        Assert.False(Shown("BossHealbar"));
        Assert.False(boss.GetComponent<CircleCollider2D>().enabled);
        Assert.True(Find<MainScene>("MainScene").bossDead);
        Assert.True(Shown("BossDieEffect(Clone)"));
        Assert.True(Shown("EnemyDieEffect(Clone)"));
        // The dead boss is still shown 1.7 s later but is gone by 1.9 s, and its collider is
        // enabled again at that point so the object can be reused.
        Host.Run(1.7f);
        Assert.True(Shown("Boss"));
        Host.Run(0.2f);
        Assert.False(Shown("Boss"));
        Assert.True(boss.GetComponent<CircleCollider2D>().enabled);
    }

    [Fact]
    public void OverrideBulletFiresItsGunThenGoesBackToTheUbhPool()
    {
        // The bullet is taken from the Ubh pool at the origin. It fires once by 1.4 s, again by
        // 1.6 s, and by 1.8 s its object is inactive because it has gone back to the pool.
        UbhBullet bullet = UbhSingletonMonoBehavior<UbhObjectPool>.instance.GetBullet(Build.Find("Boss11BulletPrefab"), Vector3.zero);
        Host.Run(1.4f);
        Assert.Equal(1, Bullets());
        Host.Run(0.2f);
        Assert.Equal(2, Bullets());
        Host.Run(0.2f);
        Assert.False(bullet.gameObject.activeSelf);
    }

    [Fact]
    public void PhaseIsTheDeepestCrossedThresholdChangedOnceAndKeptAboveThem()
    {
        // 299 of 1000 is under the phase 2 threshold. CheckChangePhase returns true the first time
        // and false the second, because the phase has already changed.
        boss.currentHP = 299;
        Assert.True(boss.CheckChangePhase());
        Assert.Equal(2, boss.phase);
        Assert.False(boss.CheckChangePhase());
        // Raising HP again does not lower the phase. GetNumberPhase keeps returning 2 until
        // Restart resets it to 0.
        boss.currentHP = 1000;
        Assert.Equal(2, boss.GetNumberPhase());
        boss.Restart();
        Assert.Equal(0, boss.GetNumberPhase());
        // With phase 1's threshold at 40 percent, 350 HP (35 percent) crosses only that threshold,
        // so the deepest crossed threshold is 1.
        boss.phaseData[1].hpPercent = 40;
        boss.currentHP = 350;
        Assert.Equal(1, boss.GetNumberPhase());
    }

    [Fact]
    public void PhaseWithOverridesStartsThemBeforeItsNormalActions()
    {
        boss.currentHP = 500;
        // 500 HP selects a phase with overrides, so no bullets fire at once and the boss holds at
        // the origin for the first 1.1 s. By 2.6 s a five-point line leads to x = 3.5 and the boss
        // is partway along it.
        boss.StartBossAction();
        Assert.Equal(0, Bullets());
        Host.Run(1.1f);
        Assert.Equal(Vector3.zero.ToString(), boss.transform.position.ToString());
        Host.Run(1.5f);
        LineRenderer line = boss.GetComponentInParent<LineRenderer>();
        Assert.Equal(5, line.positions.Length);
        Assert.Equal(3.5f, line.positions[0].x);
        Assert.InRange(boss.transform.position.x, 0f, 3.5f);
        Host.Run(2.1f);
        // By 4.7 s the line has shrunk to zero width and the phase's normal actions are firing
        // bullets.
        Assert.Equal(0, line.startWidth);
        Assert.True(Bullets() > 0);
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void OnlyTheDashThatCompletesTheOverrideCountResumesThePath(bool extraOverride, bool resumes)
    {
        boss.currentHP = 500;
        boss.StartBossAction();
        Host.Run(0.5f);
        // An extra OverrideSkill1 leaves one dash unfinished, so the boss is still parked 5.5 s
        // in. A second StartBossAction does not add to the count, so the path resumes.
        if (extraOverride)
        {
            boss.OverrideSkill1("Center");
        }
        else
        {
            boss.StartBossAction();
        }
        Host.Run(5f);
        // Position is sampled at 5.5 s and again 0.5 s later, and any change means the path is
        // running again.
        string end = boss.transform.position.ToString();
        Host.Run(0.5f);
        Assert.Equal(resumes, end != boss.transform.position.ToString());
    }

    [Theory]
    [InlineData(GameContext.ModeGamePlay.Campaign, true)]
    [InlineData(GameContext.ModeGamePlay.EndLess, false)]
    [InlineData(GameContext.ModeGamePlay.Events, false)]
    [InlineData(GameContext.ModeGamePlay.Tournament, false)]
    public void BossDeadIsSetExceptInEndlessEventsAndTournament(GameContext.ModeGamePlay mode, bool bossDead)
    {
        // TakeDamage with true as its second argument takes all 1000 HP in one hit. Only Campaign
        // then sets bossDead.
        GameContext.modeGamePlay = mode;
        hits.TakeDamage(1000, true);
        Assert.Equal(bossDead, Find<MainScene>("MainScene").bossDead);
    }

    [Theory]
    [InlineData(true, false, false, GameStateType.Playing, 850)]
    [InlineData(false, false, false, GameStateType.Playing, 1000)]
    [InlineData(true, true, false, GameStateType.Playing, 1000)]
    [InlineData(true, false, true, GameStateType.Playing, 1000)]
    [InlineData(true, false, false, (GameStateType)1, 1000)]
    public void LaserHurtsOnlyWhileTheGameRunsAndTheBossIsOnScreen(bool onScreen, bool finished, bool stopping, GameStateType state, int hp)
    {
        // Each failing case breaks one condition: off screen, game finished, game stopping, or a
        // state other than Playing. Any one of these leaves HP at 1000; otherwise the laser's
        // default hit takes 150.
        boss.GetComponent<CheckEnemyInScene>().enemyInScreen = onScreen;
        Find<MainScene>("MainScene").gameFinished = finished;
        Find<MainScene>("MainScene").gameStopping = stopping;
        Find<LevelManagerCore>("LevelManagerCore").GameState = state;
        hits.LaserOnOnLaserHitTriggeredEnemy();
        Assert.Equal(hp, boss.currentHP);
    }

    [Fact]
    public void DeadZoneKillsTheBossAtOnce()
    {
        // One contact with the dead zone removes the boss, even though it is at full HP.
        boss.gameObject.SendMessage("OnTriggerEnter2D", Find<Collider2D>("DeadZone"));
        Assert.False(Shown("Boss"));
    }
}
