/*
 * Covers regular enemies. A meteor follows a spline path, shoots only while visible, scales its HP
 * by mode and difficulty, and resets its once-per-life actions when it dies and comes back from
 * the pool. The file also covers a snake whose tail segments trail its head, a shield that absorbs
 * player shots and answers them, and a bullet child that keeps a mirrored rotation. Meteor builds
 * a level meteor and runs one frame so its HP is set before a test reads it.
 */
using System.Linq;
using SkyGameKit;
using StandIn;
using SWS;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    /// <summary>
    /// Distance between tail segment i and the segment ahead of it, so i must be at least 1.
    /// </summary>
    private static float Gap(SnakeSphereControl snake, int i)
    {
        return Vector3.Distance(snake.tails[i].transform.position, snake.tails[i - 1].transform.position);
    }

    private static MeteorController Meteor()
    {
        MeteorController meteor = Level.Meteor();
        Host.Frame(0.02f);
        return meteor;
    }

    [Fact]
    public void PathEnemyShootsPausesChangesPathAndDiesReadyForReuse()
    {
        MeteorController meteor = Meteor();
        meteor.gameObject.SendMessage("OnBecameVisible");
        // Shoot plays the attack animation and fires one bullet, and PauseAndShoot fires a second.
        meteor.Shoot();
        Assert.Contains("MeteorBody animation isAttack1", Host.Log);
        Assert.Equal(1, Bullets());
        meteor.PauseAndShoot();
        Assert.Equal(2, Bullets());
        // Pause holds the meteor still for about 1 s: it has not moved at 0.9 s but has by 1.1 s.
        meteor.Pause();
        string paused = meteor.transform.position.ToString();
        Host.Run(0.9f);
        Assert.Equal(paused, meteor.transform.position.ToString());
        Host.Run(0.2f);
        Assert.NotEqual(paused, meteor.transform.position.ToString());
        // By 0.55 s into ShootLoop(0.5) two more bullets have fired, bringing the total to 4.
        meteor.ShootLoop(0.5f);
        Host.Run(0.55f);
        Assert.Equal(4, Bullets());
        // The original path object is hidden and the meteor now loops on a cloned path.
        meteor.ChangeToPathLoop();
        Assert.False(Shown("MeteorPath"));
        Assert.Equal(splineMove.LoopType.loop, meteor.M_SplineMove.loopType);
        Assert.Equal("LoopPathPrefab(Clone)", meteor.M_SplineMove.pathContainer.name);
        meteor.ChangeSpeed();
        Assert.Equal(4, meteor.M_SplineMove.speed);
        meteor.DropItem();
        Assert.True(Shown("DropItem(Clone)"));
        // Death scores 50, counts one player kill and hides the meteor. It also puts the spline
        // back to speed 2, no loop and no moveToPath, so a pooled reuse starts from those
        // settings.
        meteor.Die();
        Assert.Equal("50", Text("Score"));
        Assert.Contains("Sound EnemyDie", Host.Log);
        Assert.Equal(1, Find<MainScene>("MainScene").numEnemyKilled);
        Assert.False(Shown("Meteor"));
        Assert.Equal(2, meteor.M_SplineMove.speed);
        Assert.Equal(splineMove.LoopType.none, meteor.M_SplineMove.loopType);
        Assert.False(meteor.M_SplineMove.moveToPath);
    }

    [Theory]
    [InlineData(GameContext.ModeGamePlay.Campaign, "Normal", 1.2f, 120)]
    [InlineData(GameContext.ModeGamePlay.Campaign, "Hard", 1.15f, 172)]
    [InlineData(GameContext.ModeGamePlay.Campaign, "Hell", 1f, 200)]
    [InlineData(GameContext.ModeGamePlay.EndLess, "Hell", 1.15f, 120)]
    [InlineData(GameContext.ModeGamePlay.Events, "Hell", 1.15f, 100)]
    public void HpIsScaledByModeThenDifficultyAndLevelTruncatingEachTime(GameContext.ModeGamePlay mode, string difficulty, float levelFactor, int hp)
    {
        // Base HP is 100 and each scaling step truncates. For example, Campaign Hard gives 150,
        // then 150 × 1.15 = 172.5, which truncates to 172. Normal stays at 100 × 1.2 = 120, and
        // Hell gives 200 with a level factor of 1.
        GameContext.modeGamePlay = mode;
        Save("DifficultCampaign", difficulty);
        Save("ValueLevelModifiServer1", levelFactor);
        MeteorController meteor = Meteor();
        Assert.Equal((hp, hp), (meteor.maxHP, meteor.currentHP));
    }

    [Fact]
    public void ShotsNeedTheEnemyOnScreen()
    {
        MeteorController meteor = Meteor();
        // A shot before becoming visible, and another after becoming invisible, both play the
        // attack animation but fire no bullet.
        meteor.Shoot();
        meteor.gameObject.SendMessage("OnBecameVisible");
        meteor.gameObject.SendMessage("OnBecameInvisible");
        meteor.Shoot();
        Assert.Equal(0, Bullets());
        Assert.Equal(2, Host.Log.Count(line => line == "MeteorBody animation isAttack1"));
    }

    [Fact]
    public void OncePerLifeActionsRunOnceUntilDeathResetsThem()
    {
        MeteorController meteor = Meteor();
        meteor.gameObject.SendMessage("OnBecameVisible");
        // ShootLoop runs once per life, so the second call adds no bullet.
        meteor.ShootLoop(5f);
        meteor.ShootLoop(5f);
        Assert.Equal(1, Bullets());
        // A newSpeed of zero is rejected with a logged error and does not use up the one
        // ChangeSpeed per life. So 4 is applied and the later 6 is ignored.
        meteor.newSpeed = 0;
        meteor.ChangeSpeed();
        Assert.Contains("Error: Chua truyen` newSpeed vao` turn manager", Host.Log);
        meteor.newSpeed = 4;
        meteor.ChangeSpeed();
        meteor.newSpeed = 6;
        meteor.ChangeSpeed();
        Assert.Equal(4, meteor.M_SplineMove.speed);
        meteor.ChangeToPathLoop();
        // A second ChangeToPathLoop in the same life creates no second loop path clone.
        meteor.ChangeToPathLoop();
        Assert.Single(Host.Objects, o => o.name == "LoopPathPrefab(Clone)");
        meteor.Die();
        // Spawning from the pool returns the same dead meteor with HP and its once-per-life flags
        // reset. Speed 6 and the loop path therefore apply again.
        MeteorController respawned = Build.Spawn<MeteorController>("EnemyPool", Build.Find<MeteorController>("MeteorPrefab"), "Meteor", 0, 6);
        Host.Frame(0.02f);
        Assert.Same(meteor, respawned);
        Assert.Equal(100, meteor.maxHP);
        meteor.ChangeSpeed();
        meteor.ChangeToPathLoop();
        Assert.Equal(6, meteor.M_SplineMove.speed);
        Assert.Equal(splineMove.LoopType.loop, meteor.M_SplineMove.loopType);
    }

    [Theory]
    [InlineData(EnemyKilledBy.Player, "Untagged", false, 1, 1)]
    [InlineData(EnemyKilledBy.Server, "Untagged", false, 0, 1)]
    [InlineData(EnemyKilledBy.Player, "Hazzard", false, 1, 0)]
    [InlineData(EnemyKilledBy.Player, "Untagged", true, 1, 0)]
    public void DeathCountsKillsByThePlayerAndEnemiesThatCanDie(EnemyKilledBy killer, string tag, bool finished, int killed, int canDie)
    {
        // Only kills by the player count toward numEnemyKilled. An enemy counts toward
        // totalEnemyCanDie unless it is tagged Hazzard or the game has finished. Dying a second
        // time adds no further kill.
        MeteorController meteor = Meteor();
        meteor.tag = tag;
        Find<MainScene>("MainScene").gameFinished = finished;
        meteor.Die(killer);
        Assert.Equal(killed, Find<MainScene>("MainScene").numEnemyKilled);
        Assert.Equal(canDie, Find<MainScene>("MainScene").totalEnemyCanDie);
        meteor.Die();
        Assert.Equal(killed, Find<MainScene>("MainScene").numEnemyKilled);
    }

    [Fact]
    public void NamedEnemiesStopTheirSpecialEffectsWhenKilled()
    {
        MeteorController meteor = Meteor();
        Build.Add<Enemy305NhangnangluongFX>(meteor, "ChargeEffect");
        Build.Add<EnemyLaserRoundter>(meteor, "RoundLaser");
        // With this ID, death hides the charge effect but leaves the round laser shown.
        meteor.ID = "Enemy3305_Nhangnangluong";
        meteor.Die();
        Assert.False(Shown("ChargeEffect"));
        Assert.True(Shown("RoundLaser"));
    }

    [Fact]
    public void SnakeTailTrailsTheHeadAndClosesUpWhileItPauses()
    {
        Level.Enemies();
        SnakeSphereControl snake = Find<SnakeSphereControl>("Snake");
        // After 3 s the last tail segment is past x = -3 and every gap is between 1 and 1.25
        // units.
        Host.Run(3f);
        Assert.True(snake.tails[4].transform.position.x > -3);
        Assert.All(Enumerable.Range(1, 4), i => Assert.InRange(Gap(snake, i), 1f, 1.25f));
        // While the head is paused, the gaps from segment 2 onward close to between 0.5 and 0.6
        // units within 2 s.
        snake.headIsPauseMove = true;
        snake.M_SplineMove.Pause();
        Host.Run(2f);
        Assert.All(Enumerable.Range(2, 3), i => Assert.InRange(Gap(snake, i), 0.5f, 0.6f));
    }

    [Fact]
    public void ShieldAbsorbsAPlayerBulletAndShootsBack()
    {
        Level.Enemies();
        // The player bullet is hidden, a hit effect appears, the enemy bullet sound plays and one
        // bullet is fired back.
        Find<ShieldCollision>("Shield").OnTriggerEnter2D(Find<Collider2D>("PlayerBullet1"));
        Assert.True(Shown("HitEffect(Clone)"));
        Assert.Contains("Sound Bullet_Enemy", Host.Log);
        Assert.False(Shown("PlayerBullet1"));
        Assert.Equal(1, Bullets());
    }

    [Theory]
    [InlineData("Homing1", 0)]
    [InlineData("StarBomb1", 1)]
    public void HomingBulletsDrawNoCounterAndStarBombsExplode(string projectile, int counterShots)
    {
        Level.Enemies();
        // A homing projectile is absorbed without a return shot. A star bomb draws one return shot
        // and leaves an explosion clone.
        Find<ShieldCollision>("Shield").OnTriggerEnter2D(Find<Collider2D>(projectile));
        Assert.False(Shown(projectile));
        Assert.Equal(counterShots, Bullets());
        Assert.Equal(counterShots == 1, Build.Find("StarBombExplosion(Clone)") != null);
    }

    [Theory]
    [InlineData("Untagged", false, false, GameStateType.Playing)]
    [InlineData("PlayerBullet", true, false, GameStateType.Playing)]
    [InlineData("PlayerBullet", false, true, GameStateType.Playing)]
    [InlineData("PlayerBullet", false, false, (GameStateType)1)]
    public void ShieldIgnoresOtherTagsAndHitsWhileTheGameIsNotRunning(string tag, bool finished, bool stopping, GameStateType state)
    {
        Level.Enemies();
        // Each case breaks one condition: a tag other than PlayerBullet, game finished, game
        // stopping, or a state other than Playing. In every case the bullet survives and no
        // counter-shot fires.
        Find<MainScene>("MainScene").gameFinished = finished;
        Find<MainScene>("MainScene").gameStopping = stopping;
        Find<LevelManagerCore>("LevelManagerCore").GameState = state;
        Build.Find("PlayerBullet1").tag = tag;
        Find<ShieldCollision>("Shield").OnTriggerEnter2D(Find<Collider2D>("PlayerBullet1"));
        Assert.True(Shown("PlayerBullet1"));
        Assert.Equal(0, Bullets());
    }

    [Fact]
    public void RotatingBulletChildKeepsTheMirroredStartRotation()
    {
        Level.Enemies();
        Transform child = Build.Find("RotatingBulletChild").transform;
        // With both rotations reset to identity, one frame turns the child to (0, 0, -0.3827,
        // 0.9239), a 45 degree turn about z in the negative direction.
        Build.Find("RotatingBullet").transform.rotation = Quaternion.identity;
        child.rotation = Quaternion.identity;
        Host.Frame(0.02f);
        Assert.Equal(new Quaternion(0, 0, -0.3827f, 0.9239f).ToString(), child.rotation.ToString());
    }
}
