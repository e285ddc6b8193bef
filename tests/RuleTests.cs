/*
 * Exercises the game's rules through a text command session, one scene run per test. Each test
 * first calls Start or Play, which reset the static fields of global-namespace types, release
 * every key and finger, store the sound preference and clear IAds.failLoads, so no test depends on
 * state another left behind. Run and Repeat send commands and return everything printed to the
 * console. Get, Numbers and Exists parse what the show command prints. Parallel runs are disabled
 * for the assembly because all tests share one static session and the console.
 */
using System.Linq;
using System.Text.RegularExpressions;
using com.obvofen.m;
using UnityEngine;
using Xunit;
using static Session;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class HeroRuleTests
{
    [Fact]
    public void KeyDownJumpsOnceWhileHeldAndNotAwayFromTheGround()
    {
        Play();
        Run("down W");
        // Zeroing the velocity while W is still down removes the first jump's push, so the later
        // (0, 0) check shows that holding W through the wait adds no second push.
        GameObject.Find("Player").GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Run("wait 0.1", "up W");
        Assert.Equal("(0, 0)", Get("Player", "velocity"));
        // The camera is moved before W is pressed again, and the test expects this press and the
        // PressButtonUp message to leave the velocity at (0, 0).
        Run("send Camera ChangePosition", "down W", "up W", "send Player PressButtonUp");
        Assert.Equal("(0, 0)", Get("Player", "velocity"));
    }

    [Fact]
    public void HeroStaysWithinSixAndAHalfOfTheCamera()
    {
        Play();
        float camera = Numbers("Camera", "pos")[0];
        Run("down A", "wait 2", "up A");
        // The camera's x is read before A is held for two seconds, and the hero's x must then
        // equal it minus 6.5 to two decimals. For example, a camera at 10 expects the hero at 3.5.
        Assert.Equal(camera - 6.5f, Numbers("Player", "pos")[0], 2);
    }

    [Fact]
    public void TouchInTheControlAreaDoesNotAim()
    {
        Play();
        // The finger is held at screen point 100, 100 before fire is pressed, and neither the hero
        // nor HeadShort may rotate, though HeadShort still enters Fire.
        Run("touch 100 100", "send Player PressTouchFire", "wait 0.02");
        Assert.Equal("(0, 0, 0)", Get("Player", "rot"));
        Assert.Equal("(0, 0, 0)", Get("HeadShort", "rot"));
        Assert.Equal("Fire", Get("HeadShort", "state"));
    }

    [Fact]
    public void CrouchedFiringShootsLowAndMeleeRangeKnifes()
    {
        Play();
        Run("down S", "send Player PressTouchFire", "wait 0.02");
        Assert.Equal("FireSit", Get("HeadShort", "state"));
        Run("send HeadShort FireSit");
        // The bullet's y must match HeadShort's third child (index 2) to two decimals, so the
        // crouched shot leaves from that point.
        Assert.Equal(GameObject.Find("HeadShort").transform.GetChild(2).position.y, Numbers("Bullet(Clone)", "pos")[1], 2);
        Run("send Player DropTouchFire", "wait 0.02", "up S");
        Assert.Equal("SitDown", Get("HeadShort", "state"));

        Vector3 hero = GameObject.Find("Player").transform.position;
        // ChiHuy is placed 0.8 to the right of the hero, so the next fire press is expected to
        // give DapChao rather than a shot.
        GameObject.Find("ChiHuy").transform.position = hero + new Vector3(0.8f, 0, 0);
        Run("send Player PressTouchFire", "wait 0.02");
        Assert.Equal("DapChao", Get("HeadShort", "state"));
        Run("send HeadShort ChemXong");
        Assert.Equal("idle", Get("HeadShort", "state"));
    }

    [Fact]
    public void LongGunRunsOutBackToTheShortGunAndGrenadesRunOut()
    {
        Play();
        Run("send Player OnCollisionEnter2D itemDan");
        // Two hundred Fire messages after picking up itemDan are expected to empty the count shown
        // as x0 and swap HeadLong back to HeadShort.
        Repeat(200, "send HeadLong Fire");
        Assert.Equal("x0", Get("txtDan", "text"));
        Assert.Equal("True", Get("HeadShort", "active"));
        Assert.Equal("False", Get("HeadLong", "active"));
        Repeat(5, "send HeadShort DapBoom");
        Assert.Equal("x0", Get("txtBoom", "text"));
        // The five grenade clones are removed first, so the final Exists check only sees whether a
        // sixth throw with a count of x0 made a new one.
        Repeat(5, "send BoomPlayer(Clone) DelObject");
        Run("send HeadShort DapBoom");
        Assert.False(Exists("BoomPlayer(Clone)"));
    }

    [Fact]
    public void SoundPrefOffSilencesTheGame()
    {
        // Sound is stored as 1 here, and no printed line may contain "sound" across firing,
        // grenade hits, a knife kill and a bullet hitting ground.
        Start(sound: 1);
        Run("wait 5", "click btnPlay");
        string printed = Run("send HeadShort Fire", "send Container OnTriggerEnter2D BoomPlayer", "send Container OnTriggerEnter2D BoomPlayer",
            "send ChiHuy OnTriggerEnter2D KnifePlayer", "send ChiHuy BangChiu", "send Bullet(Clone) OnTriggerEnter2D ground");
        Assert.DoesNotContain("sound", printed);
        Assert.Equal("Die2", Get("ChiHuy", "state"));
    }
}

public class EnemyRuleTests
{
    [Fact]
    public void SoldierDiesByKnifeOrGrenadeAndOnlyTheLivingLeaveWithTheView()
    {
        Start();
        // A single knife hit prints both the enemy's knife death sound and the hero's DapChao
        // sound.
        string printed = Run("send ChiHuy OnTriggerEnter2D KnifePlayer");
        Assert.Contains("sound enDieKnife", printed);
        Assert.Contains("sound plDapChao", printed);
        Assert.Equal("Die2", Get("ChiHuy", "state"));
        // A dead ChiHuy that leaves the view stays in the scene. After map1 is reloaded, a living
        // one that is seen and then unseen is removed.
        Run("send ChiHuy OnBecameInvisible");
        Assert.True(Exists("ChiHuy"));
        Assert.Contains("sound enDieBoom", Run("send ChiHuyAfraid OnCollisionEnter2D BoomPlayer"));
        Assert.Equal("Die3", Get("ChiHuyAfraid", "state"));
        Run("load map1", "wait 0.02", "send ChiHuy OnBecameVisible", "send ChiHuy OnBecameInvisible");
        Assert.False(Exists("ChiHuy"));
    }

    [Fact]
    public void FrightenedSoldierRunsAfterOneToThreeHoangSoEvents()
    {
        Start();
        Run("send ChiHuyAfraid OnBecameVisible");
        Assert.Equal("HoangSo", Get("ChiHuyAfraid", "state"));
        // HoangSo is sent until move turns True, counting each send. The cap of 10 ends the loop
        // if move never changes, and InRange then fails. If move turns True after the second send,
        // events is 2.
        int events = 0;
        do
            Run("send ChiHuyAfraid HoangSo");
        while (++events < 10 && Get("ChiHuyAfraid", "move") == "False");
        Assert.InRange(events, 1, 3);
        Assert.Equal("Run", Get("ChiHuyAfraid", "state"));
    }

    [Fact]
    public void DeadEnemiesDropAnItemAboutOneTimeInFive()
    {
        Start();
        Repeat(200, "send ChiHuy SpawnItem");
        int drops = 0;
        foreach (string item in new[] { "itemDan(Clone)", "itemBoom(Clone)" })
            for (GameObject clone; (clone = GameObject.Find(item)) != null; drops++)
            {
                // Destroy only takes effect after a frame, so stepping the engine keeps Find from
                // returning the same clone again and counting it twice.
                Object.Destroy(clone);
                Engine.Step();
            }
        // Bounds of 10 to 90 leave a wide band around 40, which is one in five of 200.
        Assert.InRange(drops, 10, 90);
    }

    [Fact]
    public void RiflemanStandingStillFiresAtOnceAndAKnifeOrAGrenadeKills()
    {
        Start();
        Run("send AkaEnemy2 OnBecameVisible", "wait 0.1");
        Assert.Equal("AkaFire", Get("AkaEnemy2", "state"));
        // An x of exactly 220 after 0.1 seconds shows the rifleman fired without moving.
        Assert.Equal(220, Numbers("AkaEnemy2", "pos")[0]);
        Assert.Contains("sound enDieBoom", Run("send AkaEnemy2 OnTriggerEnter2D KnifePlayer"));
        Assert.Equal("Die3", Get("AkaEnemy2", "state"));
        Run("load map1", "wait 0.02", "send AkaEnemy OnCollisionEnter2D BoomPlayer");
        Assert.Equal("Die3", Get("AkaEnemy", "state"));
    }

    [Fact]
    public void RocketSoldierDiesFromTwoKnivesOrAGrenadeAndLeavesOnceSeen()
    {
        Start();
        // Before the rocket soldier has been seen, leaving the view does not remove it. One knife
        // hit leaves its state null, and a second gives Die2.
        Run("send BanRocket OnBecameInvisible", "send BanRocket OnTriggerEnter2D KnifePlayer");
        Assert.True(Exists("BanRocket"));
        Assert.Equal("null", Get("BanRocket", "state"));
        Run("send BanRocket OnTriggerEnter2D KnifePlayer");
        Assert.Equal("Die2", Get("BanRocket", "state"));
        Run("load map1", "wait 0.02", "send BanRocket OnCollisionEnter2D BoomPlayer");
        Assert.Equal("Die3", Get("BanRocket", "state"));
        Run("send BanRocket2 PhongDan");
        Assert.Equal(1.5f, Numbers("1869(Clone)", "velocity")[1]);
        Run("send BanRocket OnBecameVisible", "send BanRocket OnBecameInvisible");
        Assert.False(Exists("BanRocket"));
    }

    [Fact]
    public void TankTakesOneABulletAndFiveAGrenade()
    {
        Start();
        // One bullet, one grenade and a ground contact leave HP at 24, and the show output must
        // report its Animator as disabled.
        Run("send BossTank OnTriggerEnter2D BulletPlayer", "send BossTank OnCollisionEnter2D BoomPlayer", "send BossTank OnCollisionEnter2D ground");
        Assert.Equal("24", Get("BossTank", "HP"));
        Assert.Contains("Animator enabled=False", Run("show BossTank"));
    }

    [Fact]
    public void CameraHoldsWhileMoveHorIsOffAndMovesAtMostFifteenASecond()
    {
        Play();
        float x = Numbers("Camera", "pos")[0];
        // The message is sent straight through Engine.Send, and the camera's gain in x over one
        // 0.02 wait must fall between 0.2 and 0.26.
        Engine.Send(GameObject.Find("Camera"), "ChangePosition");
        Run("wait 0.02");
        Assert.InRange(Numbers("Camera", "pos")[0] - x, 0.2f, 0.26f);
        // With MoveHor cleared on CameraFollow, half a second of holding right must leave the
        // camera's x exactly unchanged.
        GameObject.Find("Camera").GetComponent<CameraFollow>().MoveHor = false;
        x = Numbers("Camera", "pos")[0];
        Run("send Player PressButtonRight", "wait 0.5", "send Player DropButtonRight");
        Assert.Equal(x, Numbers("Camera", "pos")[0]);
    }
}

public class PropRuleTests
{
    [Fact]
    public void SandbagBreaksInTwoStagesAndSpreadsDestruction()
    {
        Start();
        // Seven bullets leave the PolygonCollider2D in place. The eighth prints plBoomNo, removes
        // the collider, clears the sprite and activates Half0. Twelve more keep the tag Untagged,
        // and the twenty-first sets HuyDiet and enables the Animator.
        Repeat(7, "send BaoCat OnTriggerEnter2D BulletPlayer");
        Assert.Contains("PolygonCollider2D", Run("show BaoCat"));
        Assert.Contains("sound plBoomNo", Run("send BaoCat OnTriggerEnter2D BulletPlayer"));
        Assert.DoesNotContain("PolygonCollider2D", Run("show BaoCat"));
        Assert.Equal("null", Get("BaoCat", "sprite"));
        Assert.Equal("True", Get("Half0", "active"));
        Repeat(12, "send BaoCat OnTriggerEnter2D BulletPlayer");
        Assert.Equal("Untagged", Get("BaoCat", "tag"));
        Run("send BaoCat OnTriggerEnter2D BulletPlayer");
        Assert.Equal("HuyDiet", Get("BaoCat", "tag"));
        Assert.Contains("Animator enabled=True", Run("show BaoCat"));

        // A fresh Start gives an unbroken BaoCat, and a single collision with a HuyDiet object is
        // enough to set the same tag.
        Start();
        Run("send BaoCat OnCollisionEnter2D HuyDiet");
        Assert.Equal("HuyDiet", Get("BaoCat", "tag"));
    }

    [Fact]
    public void CarsAndBarrelsBreakAtTheirOwnStrength()
    {
        Start();
        // The car holds for 19 bullets and breaks on the 20th. ThungXang breaks on the 5th and
        // then reports a size of (1, 1).
        Repeat(19, "send OtoController OnTriggerEnter2D BulletPlayer");
        Assert.Contains("PolygonCollider2D enabled=True", Run("show OtoController"));
        Run("send OtoController OnTriggerEnter2D BulletPlayer");
        Assert.Contains("PolygonCollider2D enabled=False", Run("show OtoController"));
        Assert.Contains("Animator enabled=True", Run("show OtoController"));
        Repeat(4, "send ThungXang OnTriggerEnter2D BulletPlayer");
        Assert.Equal("Untagged", Get("ThungXang", "tag"));
        Assert.Contains("sound plBoomNo", Run("send ThungXang OnTriggerEnter2D BulletPlayer"));
        Assert.Equal("HuyDiet", Get("ThungXang", "tag"));
        Assert.Equal("(1, 1)", Get("ThungXang", "size"));
        Run("send ThungXang2 OnCollisionEnter2D BoomPlayer");
        Assert.Contains("Animator enabled=True", Run("show ThungXang2"));
    }
}

public class AdRuleTests
{
    [Fact]
    public void FailedLoadsAndMissingAdsLeaveOrRetry()
    {
        Start("game");
        // With failLoads set, loadAdsTH2 must print a "level demo" line. After the game scene is
        // reloaded, loadAdsTH3 prints the Game Over popup and the failed-load handler.
        IAds.failLoads = true;
        Assert.Contains("level demo", Run("send GamePlay loadAdsTH2", "wait 0.05"));
        Run("load game");
        string printed = Run("send GamePlay loadAdsTH3", "wait 0.05");
        Assert.Contains("toast Show popup Game Over", printed);
        Assert.Contains("HandleAdFailed event received with param = game_over", printed);
        // Once failLoads is cleared, waiting lets a later load succeed, and showing then plays the
        // game_over ad and the popup without any level line.
        IAds.failLoads = false;
        printed = Run("wait 0.1");
        Assert.Contains("HandleAdLoaded event received with param = game_over", printed);
        printed = Run("send GamePlay showAdsTH3", "wait 0.05");
        Assert.Contains("ad game_over", printed);
        Assert.Contains("toast Show popup Game Over", printed);
        Assert.DoesNotContain("level", printed);
        // After the game scene is reloaded, showAdsTH3 prints no ad line, but a new loaded event
        // and the popup still appear.
        printed = Run("load game", "send GamePlay showAdsTH3", "wait 0.05");
        Assert.DoesNotContain("ad game_over", printed);
        Assert.Contains("HandleAdLoaded event received with param = game_over", printed);
        Assert.Contains("toast Show popup Game Over", printed);
    }

    [Fact]
    public void TypedMistakesAreAnsweredAndTheSessionGoesOn()
    {
        Start();
        // Each mistaken command prints one line and the session keeps accepting commands. Carriage
        // returns are stripped so the comparison holds with either line ending.
        Assert.Equal("unknown command fly\nno object Nobody\nno key Q\nno scene map9\nmissing argument for send\nHeadLong is inactive\n",
            Run("fly", "show Nobody", "down Q", "load map9", "send Player OnTriggerEnter2D", "send HeadLong Fire").Replace("\r", ""));
        // Clicking btnRate must print a line containing "open ".
        Assert.Contains("open ", Run("click btnRate"));
    }
}
