/*
 * Drives the game's scenes through the statically imported Session helpers. Start or Play sets up
 * a scene, and Run feeds it text commands (waits, key presses, clicks, touches, messages, scene
 * loads) and returns what got printed. Get, Numbers and Exists read named objects back as text,
 * floats or presence. The tests check printed lines, such as the "sound" line the AudioSource stub
 * writes for each clip, against property strings such as "(1, 1, 1)" or "True". Every test sets up
 * its own scene before its first Run.
 */
using System.Linq;
using System.Text.RegularExpressions;
using com.obvofen.m;
using UnityEngine;
using Xunit;
using static Session;

/// <summary>
/// One test for each job of shared/JOBS.md, through the scenes that play/ builds.
/// </summary>
public class JobTests
{
    [Fact]
    public void TitleIntroScalesTheLogoFiresThreeShotsAndFadesTheBackground()
    {
        Start();
        // Printed text is gathered over the whole intro (1.1 + 10 × 0.02 + 4 seconds) so the three
        // gunshots are counted once at the end.
        string printed = Run("wait 1.1");
        // Ten frames of 0.02 seconds, each showing Camera; at least one must be away from the
        // resting (-6, 0, -10), which is the shake.
        string[] shake = Enumerable.Range(0, 10).Select(i => Run("wait 0.02", "show Camera")).ToArray();
        Assert.Contains(shake, frame => !frame.Contains("pos=(-6, 0, -10)"));
        printed += string.Concat(shake) + Run("wait 4");
        Assert.Equal(3, Regex.Matches(printed, "sound GunShot").Count);
        Assert.Equal("(1, 1, 1)", Get("Logo", "scale"));
        Assert.Equal("True", Get("Dan3", "active"));
        Assert.Equal("(-6, 0, -10)", Get("Camera", "pos"));
        Assert.Equal("(1, 1, 1, 0)", Get("Background", "color"));

        // A sound setting of 1 is the off state (see the next test), so the camera's AudioSource
        // starts disabled.
        Start(sound: 1);
        Assert.Contains("AudioSource enabled=False", Run("show Camera"));
    }

    [Fact]
    public void SoundSwitchTurnsTheMusicAndTheGameSoundsOffAndOn()
    {
        Start();
        Run("click btnSound");
        Assert.Equal("SoundOff", Get("btnSound", "sprite"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Contains("AudioSource enabled=False", Run("show Camera"));
        // With sound off, a knife hit on ChiHuy prints no sound line at all.
        Assert.DoesNotContain("sound", Run("send ChiHuy OnTriggerEnter2D KnifePlayer"));
        // Reloading map1 keeps the setting, so the button comes back showing SoundOff.
        Run("load map1", "wait 0.1");
        Assert.Equal("SoundOff", Get("btnSound", "sprite"));
        Run("click btnSound");
        Assert.Equal("SoundOn", Get("btnSound", "sprite"));
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Contains("AudioSource enabled=True", Run("show Camera"));
    }

    [Fact]
    public void PlayPlacesTheHeroShowsTheControlsAndTheCameraFollows()
    {
        Start();
        Run("wait 5");
        // OnMouseDown goes straight through Engine to what GameObject.Find picks: an active
        // btnPlay first, an inactive one otherwise.
        Engine.Send(GameObject.Find("btnPlay"), "OnMouseDown");
        Assert.Equal("(2.2, 1, 0)", Get("Player", "pos"));
        Assert.Equal("False", Get("Start", "active"));
        Assert.Equal("True", Get("Canvas", "active"));
        Run("wait 1");
        // Precision 2 compares the x values rounded to two decimals, so after one second the
        // camera sits on the hero's x.
        Assert.Equal(Numbers("Player", "pos")[0], Numbers("Camera", "pos")[0], 2);
    }

    [Fact]
    public void RateOpensTheStorePage()
    {
        Start();
        // The click prints an open line carrying the store page address.
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.game", Run("click btnRate"));
    }

    [Fact]
    public void HeroRunsJumpsAndCrouchesWithKeysAndButtons()
    {
        Play();
        float x = Numbers("Player", "pos")[0];
        Run("down D", "wait 0.25");
        Assert.Equal("Run", Get("Foot", "state"));
        Run("up D", "wait 0.02");
        Assert.Equal("idle", Get("Foot", "state"));
        Assert.Equal("0", Get("Player", "speed"));
        // More than one unit in 0.25 seconds means a run speed above 4 units per second.
        Assert.True(Numbers("Player", "pos")[0] > x + 1);
        x = Numbers("Player", "pos")[0];
        // The on-screen left button, as PressButtonLeft and DropButtonLeft messages, moves the
        // hero back by more than a unit in the same time.
        Run("send Player PressButtonLeft", "wait 0.25", "send Player DropButtonLeft");
        Assert.True(Numbers("Player", "pos")[0] < x - 1);
        // A W tap sets an upward velocity of exactly 7 with no sideways part.
        Run("down W", "up W", "wait 0.02");
        Assert.Equal("(0, 7)", Get("Player", "velocity"));
        Assert.Equal("Jumpt", Get("HeadShort", "state"));
        Run("down S", "wait 0.02");
        Assert.Equal("SitDown", Get("Foot", "state"));
        Run("up S", "wait 0.02");
        Assert.Equal("idle", Get("Foot", "state"));
        // Escape prints quit.
        Assert.Contains("quit", Run("down Escape", "up Escape"));
    }

    [Fact]
    public void HeroAimsShootsAndThrowsAGrenade()
    {
        Play();
        // Screen point (1200, 500), through the stub camera's ScreenToWorldPoint, lies (0.9375 −
        // 0.5) × 10 × 16/9 ≈ 7.78 units right of and (500/720 − 0.5) × 10 ≈ 1.94 above the camera
        // centre.
        Run("touch 1200 500", "send Player PressTouchFire", "wait 0.02");
        Assert.Equal(180, Numbers("Player", "rot")[1]);
        Assert.NotEqual(0, Numbers("HeadShort", "rot")[2]);
        Assert.Equal("Fire", Get("HeadShort", "state"));
        Assert.Contains("sound plShortGun", Run("send HeadShort Fire"));
        // The short gun counts no rounds, so its counter reads xxx.
        Assert.Equal("xxx", Get("txtDan", "text"));
        float[] velocity = Numbers("Bullet(Clone)", "velocity");
        // With speed 10 to one decimal and an x part above 9, the y part is below √(100 − 81) ≈
        // 4.36, a shot mostly along x.
        Assert.True(velocity[0] > 9);
        Assert.Equal(10, new Vector3(velocity[0], velocity[1], 0).magnitude, 1);
        Run("send Player DropTouchFire", "untouch", "wait 0.02");
        // Releasing fire and the touch levels the head back to (0, 180, 0).
        Assert.Equal("(0, 180, 0)", Get("HeadShort", "rot"));
        Run("send Player BoomThrow", "wait 0.02");
        Assert.Equal("NemBoom", Get("HeadShort", "state"));
        // DapBoom launches the grenade: the counter drops to x4 and the grenade flies at (5, 5).
        Run("send HeadShort DapBoom");
        Assert.Equal("x4", Get("txtBoom", "text"));
        Assert.Equal("(5, 5)", Get("BoomPlayer(Clone)", "velocity"));
    }

    [Fact]
    public void PickupsArmTheLongGunAndRefillGrenades()
    {
        Play();
        // Picking up itemDan gives 200 rounds and swaps the short-gun head for the long-gun one.
        Run("send Player OnCollisionEnter2D itemDan");
        Assert.Equal("200", Get("Player", "slDan"));
        Assert.Equal("True", Get("HeadLong", "active"));
        Assert.Equal("False", Get("HeadShort", "active"));
        Run("send HeadLong Fire");
        Assert.Equal("x199", Get("txtDan", "text"));
        // After one grenade is thrown, itemBoom sets the stock to 5.
        Run("send HeadLong DapBoom", "send Player OnCollisionEnter2D itemBoom");
        Assert.Equal("5", Get("Player", "slBoom"));
        // Touching an enemy neither costs ammo nor kills; BoxDie does kill.
        Run("send Player OnCollisionEnter2D enemy");
        Assert.Equal("199", Get("Player", "slDan"));
        Assert.Equal("False", Get("Player", "isDie"));
        Run("send Player OnCollisionEnter2D BoxDie");
        Assert.Equal("True", Get("Player", "isDie"));
    }

    [Fact]
    public void HeroDiesSeesTheAdAndIsRevived()
    {
        Play();
        Run("send Player OnTriggerEnter2D BulletEnemy");
        Assert.Equal("0.98", Get("Health", "fill"));
        Run("send Player OnTriggerEnter2D BoomBoss");
        // A boss grenade takes a further 0.05: 0.98 − 0.05 = 0.93.
        Assert.Equal("0.93", Get("Health", "fill"));
        // At 0.05 per hit, 0.93 is gone within 19 hits, well inside the cap of 30.
        for (int i = 0; i < 30 && Get("Player", "isDie") == "False"; i++)
            Run("send Player OnTriggerEnter2D BoomBoss");
        Assert.Contains("Animator enabled=True state=Dead", Run("show Player"));
        Assert.Equal("False", Get("HeadShort", "active"));
        float[] dead = Numbers("Player", "pos");
        // A dead hero ignores D, so its position stays the same.
        Run("down D", "wait 0.2", "up D");
        Assert.Equal(dead, Numbers("Player", "pos"));

        // ChiHuy is put 3 units ahead of the dead hero, so the check below covers an enemy close
        // to it.
        GameObject.Find("ChiHuy").transform.position = new Vector3(dead[0] + 3, dead[1], 0);
        Assert.Contains("ad video", Run("send Player ShowAds5s"));
        Assert.False(Exists("ChiHuy"));
        Assert.Equal("True", Get("GameOver", "active"));
        // The rewarded ad revives the hero: full health, 2 units ahead of where it died at height
        // 3, gun and HUD back, respawn button hidden.
        Assert.Contains("ad rewardedVideo", Run("send Player ShowAds25s"));
        Assert.Equal("1", Get("Health", "fill"));
        Assert.Equal(new[] { dead[0] + 2, 3, 0 }, Numbers("Player", "pos"));
        Assert.Equal("True", Get("HeadShort", "active"));
        Assert.Equal("False", Get("btnRespawn", "active"));
        Assert.Equal("True", Get("HUD", "active"));
        Assert.Contains("level map1", Run("send Player RePlaygame"));
    }

    [Fact]
    public void CameraFollowsRightwardAndChangesMapSections()
    {
        Play();
        float x = Numbers("Camera", "pos")[0];
        // One second of walking right pulls the camera more than 3 units while y stays 0 and z
        // −10.
        Run("send Player PressButtonRight", "wait 1", "send Player DropButtonRight");
        float[] camera = Numbers("Camera", "pos");
        Assert.True(camera[0] > x + 3);
        Assert.Equal(new float[] { 0, -10 }, camera.Skip(1).ToArray());
        Run("send Player PressButtonLeft", "wait 1", "send Player DropButtonLeft");
        // Walking left for a second leaves the camera x where it was; it follows only rightward.
        Assert.Equal(camera[0], Numbers("Camera", "pos")[0]);

        Engine.Send(GameObject.Find("Camera"), "ChangePosition");
        // ChangePosition puts the hero 8 units right of the camera's x, at height 4.
        Assert.Equal(new[] { camera[0] + 8, 4, 0 }, Numbers("Player", "pos"));
        Run("wait 0.6");
        // After 0.6 s the popup is scaled to zero in x and y while Map1 is shown.
        Assert.Equal("(0, 0, 1)", Get("NextLevelPopup", "scale"));
        Assert.Equal("True", Get("Map1", "active"));
        // Two further ChangePosition messages remove Map1 and show Map3.
        Run("send Camera ChangePosition", "send Camera ChangePosition");
        Assert.False(Exists("Map1"));
        Assert.Equal("True", Get("Map3", "active"));
    }

    [Fact]
    public void LevelEndShowsThePopupOnceForTheHeroOnly()
    {
        Play();
        // An enemy touching NextLevel leaves it in place; only the hero's touch removes it and
        // grows the popup to full scale within 0.5 s.
        Run("send NextLevel OnTriggerEnter2D enemy");
        Assert.True(Exists("NextLevel"));
        Run("send NextLevel OnTriggerEnter2D Player", "wait 0.5");
        Assert.False(Exists("NextLevel"));
        Assert.Equal("(1, 1, 1)", Get("NextLevelPopup", "scale"));
    }

    [Fact]
    public void SoldierChasesShootsThrowsAndDiesFromFiveBullets()
    {
        Start();
        Run("send ChiHuy OnBecameVisible");
        Assert.Equal("5", Get("ChiHuy", "HP"));
        Assert.Equal("Run", Get("ChiHuy", "state"));
        Run("wait 1.05");
        // After 1.05 s it has run left of x 19; any of three states is accepted at this point.
        Assert.True(Numbers("ChiHuy", "pos")[0] < 19);
        Assert.Contains(Get("ChiHuy", "state"), new[] { "NemBoom", "Run", "FireHandGun" });
        Assert.Contains("sound enShortGun", Run("send ChiHuy BangChiu"));
        // Its pistol bullet flies left at 6 units per second.
        Assert.Equal("(-6, 0)", Get("BulletEnemy(Clone)", "velocity"));
        Run("send BulletEnemy(Clone) DelObject", "send ChiHuy BumChiu");
        Assert.Equal("0", Get("BulletEnemy(Clone)", "gravityScale"));
        // The grenade's x speed equals the gap from the soldier's second child to the hero, with y
        // 5, compared through the Close comparer.
        float aim = Numbers("Player", "pos")[0] - GameObject.Find("ChiHuy").transform.GetChild(1).position.x;
        Run("send ChiHuy DapBoom");
        Assert.Equal(new[] { aim, 5 }, Numbers("BoomEnemy(Clone)", "velocity"), new Close());
        Run("send ChiHuy OnTriggerEnter2D BulletPlayer");
        // A player bullet flashes the sprite to (1, 0.1, 0.1, 1), back to white after 0.1 s.
        Assert.Equal("(1, 0.1, 0.1, 1)", Get("ChiHuy", "color"));
        Run("wait 0.1");
        Assert.Equal("(1, 1, 1, 1)", Get("ChiHuy", "color"));
        // Four more hits make five, matching the 5 HP: the death sound plays and Die1 follows.
        Assert.Contains("sound enDieBullet", Repeat(4, "send ChiHuy OnTriggerEnter2D BulletPlayer"));
        Assert.Equal("Die1", Get("ChiHuy", "state"));
        Play();
        // On the played map, after walking right for 3.75 s, the soldier ends in ChemDao.
        Run("down D", "wait 3.75", "up D", "send ChiHuy OnBecameVisible", "wait 1.05");
        Assert.Equal("ChemDao", Get("ChiHuy", "state"));
    }

    [Fact]
    public void RiflemanRunsThenFiresAndDiesFromFiveBullets()
    {
        Start();
        Run("send AkaEnemy OnBecameVisible", "wait 0.1");
        Assert.Equal("AkaRun", Get("AkaEnemy", "state"));
        Assert.True(Numbers("AkaEnemy", "pos")[0] < 40);
        // At 1.55 s in total it stops and fires.
        Run("wait 1.45");
        Assert.Equal("AkaFire", Get("AkaEnemy", "state"));
        Assert.Equal("False", Get("AkaEnemy", "move"));
        Assert.Contains("sound enDieBullet", Repeat(5, "send AkaEnemy OnTriggerEnter2D BulletPlayer"));
        Assert.Equal("Die1", Get("AkaEnemy", "state"));
    }

    [Fact]
    public void RocketSoldierFiresRocketsAtTheHeroAndDiesFromSevenBullets()
    {
        Start();
        // 1.45 s after appearing the rocket soldier has no state yet (Get gives the text null); by
        // 2.05 s it fires.
        Run("send BanRocket OnBecameVisible", "wait 1.45");
        Assert.Equal("null", Get("BanRocket", "state"));
        Run("wait 0.6");
        Assert.Equal("Fire", Get("BanRocket", "state"));
        // KhaiHoa plays Rocket on the Rocket child; PhongDan spawns 1869(Clone) at that child's
        // position.
        Run("send BanRocket KhaiHoa");
        Assert.Equal("Rocket", Get("Rocket", "state"));
        Run("send BanRocket PhongDan");
        float hero = Numbers("Player", "pos")[0];
        Assert.Equal(Get("Rocket", "pos"), Get("1869(Clone)", "pos"));
        // The rocket's x velocity is the hero's x minus 60, its y 4.5.
        Assert.Equal(new[] { hero - 60, 4.5f }, Numbers("1869(Clone)", "velocity"), new Close());
        // Six hits leave it firing; the seventh kills it with Die2.
        Repeat(6, "send BanRocket OnTriggerEnter2D BulletPlayer");
        Assert.Equal("Fire", Get("BanRocket", "state"));
        Run("send BanRocket OnTriggerEnter2D BulletPlayer");
        Assert.Equal("Die2", Get("BanRocket", "state"));
    }

    [Fact]
    public void TankHoldsTheCameraFiresShellsAndBlowsUp()
    {
        Start();
        Run("send BossTank OnBecameVisible", "wait 1.05");
        // After 1.05 s the tank is left of x 78, the camera has stopped moving sideways, and a
        // shell flies left at 10 without gravity.
        Assert.True(Numbers("BossTank", "pos")[0] < 78);
        Assert.Equal("False", Get("Camera", "MoveHor"));
        Assert.Equal("(-10, 0)", Get("TankShell(Clone)", "velocity"));
        Assert.Equal("0", Get("TankShell(Clone)", "gravityScale"));
        // Six knife hits destroy it: explosion sound, Part3 animating, Part4 in No2, and the
        // camera free again.
        string printed = Repeat(6, "send BossTank OnTriggerEnter2D KnifePlayer");
        Assert.Contains("sound plBoomNo", printed);
        Assert.Contains("Animator enabled=True", Run("show Part3"));
        Assert.Equal("No2", Get("Part4", "state"));
        Assert.Contains("Animator enabled=True", Run("show BossTank"));
        Assert.Equal("True", Get("Camera", "MoveHor"));
    }

    [Fact]
    public void BomberFliesLegsDropsBombsAndCrashesBelowZeroOrShowsTheNextLevelOnTheLastMap()
    {
        Start();
        // Within 2.05 s the bomber holds the camera, drops a bomb and sits inside x −13 to 1 and y
        // 2 to 3.3.
        Run("send MayBay OnBecameVisible", "wait 2.05");
        Assert.Equal("False", Get("Camera", "MoveHor"));
        Assert.True(Exists("PlaneBomb(Clone)"));
        float[] plane = Numbers("MayBay", "pos");
        Assert.InRange(plane[1], 2, 3.3f);
        Assert.InRange(plane[0], -13, 1);
        Repeat(2, "send MayBay OnTriggerEnter2D BoomPlayer");
        Assert.Equal("False", Get("MayBay", "isDie"));
        Run("send MayBay OnTriggerEnter2D BoomPlayer");
        plane = Numbers("MayBay", "pos");
        // The stub moves no rigidbody, so the downed plane stays put for the second despite
        // gravityScale 0.3; it is tilted 20 degrees about z.
        Run("wait 1");
        Assert.Equal(plane, Numbers("MayBay", "pos"));
        Assert.Equal(20, Numbers("MayBay", "rot")[2], 1);
        Assert.Equal("0.3", Get("MayBay", "gravityScale"));
        Assert.Equal("True", Get("Camera", "MoveHor"));
        // Hitting the ground explodes it, makes it kinematic and starts its animator.
        Assert.Contains("sound plBoomNo", Run("send MayBay OnCollisionEnter2D ground"));
        Assert.Equal("True", Get("MayBay", "isKinematic"));
        Assert.Contains("Animator enabled=True", Run("show MayBay"));
        // Three grenades on MayBay2 in the played scene bring up the next-level popup within 0.5 s
        // and leave the camera held.
        Play();
        Run("send MayBay2 OnBecameVisible");
        Repeat(3, "send MayBay2 OnTriggerEnter2D BoomPlayer");
        Run("wait 0.5");
        Assert.Equal("(1, 1, 1)", Get("NextLevelPopup", "scale"));
        Assert.Equal("False", Get("Camera", "MoveHor"));
    }

    [Fact]
    public void GeneralLeapsLandsAndRunsAwayAfterSixCounts()
    {
        Start();
        // Becoming visible launches the general at (−5, 5) in its leap state.
        Run("send TuongQuan OnBecameVisible");
        Assert.Equal("(-5, 5)", Get("TuongQuan", "velocity"));
        Assert.Equal("TuongQuanNhay", Get("TuongQuan", "state"));
        Run("send TuongQuan OnCollisionEnter2D ground", "send TuongQuan OnBecameInvisible");
        Assert.Equal("XongLen", Get("TuongQuan", "state"));
        // Five Count messages keep XongLen; the sixth sets it running away.
        Repeat(5, "send TuongQuan Count");
        Assert.Equal("XongLen", Get("TuongQuan", "state"));
        Run("send TuongQuan Count", "wait 1");
        // A second later it faces 180 about y, has no rigidbody (velocity reads null), its box
        // collider is off, and its x rounds to 127.
        Assert.Equal("(0, 180, 0)", Get("TuongQuan", "rot"));
        Assert.Null(Get("TuongQuan", "velocity"));
        Assert.Contains("BoxCollider2D enabled=False", Run("show TuongQuan"));
        Assert.Equal("ChayThoi", Get("TuongQuan", "state"));
        Assert.Equal(127, Numbers("TuongQuan", "pos")[0], 0);
        Run("send TuongQuan OnBecameInvisible");
        Assert.False(Exists("TuongQuan"));
    }

    [Fact]
    public void PropsBreakAndTakeNearbyEnemiesWithThem()
    {
        Start();
        Run("send Container OnTriggerEnter2D BoomPlayer");
        // The container breaks on the second grenade, with the explosion sound.
        Assert.Contains("sound plBoomNo", Run("send Container OnTriggerEnter2D BoomPlayer"));
        Assert.Equal("(1, 1, 0)", Get("Container", "scale"));
        Assert.Contains("Animator enabled=True", Run("show Container"));
        // The nearby rifleman's AkaEnemy component is disabled and it plays Die3.
        Assert.Contains("AkaEnemy enabled=False", Run("show AkaEnemy"));
        Assert.Equal("Die3", Get("AkaEnemy", "state"));
        // One grenade on GiaTreo kills the rocket soldier the same way.
        Run("send GiaTreo OnTriggerEnter2D BoomPlayer");
        Assert.Equal("Die3", Get("BanRocket", "state"));
        Assert.Contains("BanRocket enabled=False", Run("show BanRocket"));
        Run("load map1");
        Run("send BanRocket DelEnemy");
        // On map1, after DelEnemy, one grenade still breaks GiaTreo.
        Run("send GiaTreo OnTriggerEnter2D BoomPlayer");
        Assert.Contains("Animator enabled=True", Run("show GiaTreo"));
        // Five bullets wreck OtoTai: collider off, no rigidbody, Cargo gone; ChangeSprite then
        // shows the no sprite.
        Assert.Contains("sound plBoomNo", Repeat(5, "send OtoTai OnTriggerEnter2D BulletPlayer"));
        Assert.Contains("PolygonCollider2D enabled=False", Run("show OtoTai"));
        Assert.Null(Get("OtoTai", "velocity"));
        Assert.False(Exists("Cargo"));
        Run("send OtoTai ChangeSprite");
        Assert.Equal("no", Get("OtoTai", "sprite"));
    }

    [Fact]
    public void ProjectilesStopAndBlowUpWhereTheyHit()
    {
        Play();
        Run("send HeadShort Fire");
        // A bullet hitting an enemy prints Colli and stops dead; leaving view destroys it.
        Assert.Contains("sound Colli", Run("send Bullet(Clone) OnTriggerEnter2D enemy"));
        Assert.Equal("(0, 0)", Get("Bullet(Clone)", "velocity"));
        Run("send Bullet(Clone) OnBecameInvisible");
        Assert.False(Exists("Bullet(Clone)"));
        Run("send BanRocket PhongDan", "send BossTank KhaiHoa", "wait 0.02");
        // After 0.02 s the rocket's z angle lies between 270 and 360, while the tank shell stays
        // unrotated.
        Assert.InRange(Numbers("1869(Clone)", "rot")[2], 270, 360);
        Assert.Equal("(0, 0, 0)", Get("TankShell(Clone)", "rot"));
        // A rocket hitting the hero explodes and turns kinematic.
        Assert.Contains("sound plBoomNo", Run("send 1869(Clone) OnTriggerEnter2D Player"));
        Assert.Equal("True", Get("1869(Clone)", "isKinematic"));
        Run("send ChiHuy DapBoom");
        Assert.Contains("sound plBoomNo", Run("send BoomEnemy(Clone) OnTriggerEnter2D ground"));
        Assert.Equal("Bang", Get("BoomEnemy(Clone)", "state"));
        Run("send HeadShort DapBoom", "wait 0.02");
        // The player grenade is at 135 degrees about z after 0.02 s, and explodes with its
        // animator on when it lands.
        Assert.Equal(135, Numbers("BoomPlayer(Clone)", "rot")[2], 1);
        Assert.Contains("sound plBoomNo", Run("send BoomPlayer(Clone) OnCollisionEnter2D ground"));
        Assert.Contains("Animator enabled=True", Run("show BoomPlayer(Clone)"));
    }

    [Fact]
    public void MenuStartsTheSdkOnceAndOpensTheGame()
    {
        // The first scene prints the SDK start line; loading map1 afterwards prints none.
        Assert.Contains("sdk start YOUR_APP_ID", Start());
        Assert.DoesNotContain("sdk start", Run("load map1", "wait 0.1"));
        // demo starts it with test_sdk on its first load only.
        Assert.Contains("sdk start test_sdk", Run("load demo"));
        Assert.DoesNotContain("sdk start", Run("load demo", "wait 0.1"));
        Assert.Contains("level game", Run("send Menu gamePlayOnclick"));
        Run("load demo");
        Assert.Contains("quit", Run("down Escape", "up Escape"));
    }

    [Fact]
    public void AdPlacementsLoadShowAndLeaveTheGame()
    {
        Start("game");
        string printed = Run("send GamePlay loadAndShowAdsTH1", "wait 0.1");
        // The three lines must come in this order; (.|\n)* lets the match span lines.
        Assert.Matches("HandleAdLoaded event received with param = play_game(.|\n)*ad play_game(.|\n)*HandleAdDismissed event received with param = play_game", printed);
        Run("send GamePlay loadAdsTH2");
        // LoadingTH2 shows until the loaded toast, 0.05 s later, hides it.
        Assert.Equal("True", Get("LoadingTH2", "active"));
        Assert.Contains("toast HandleAdLoaded event received with param = back_to_menu", Run("wait 0.05"));
        Assert.Equal("False", Get("LoadingTH2", "active"));
        printed = Run("send GamePlay showAdsTH2", "wait 0.05");
        Assert.Contains("ad back_to_menu", printed);
        Assert.Contains("level demo", printed);
        Run("load game");
        // Without a load first, showAdsTH2 still leaves for demo, and so does Escape.
        Assert.Contains("level demo", Run("send GamePlay showAdsTH2"));
        Run("load game");
        Assert.Contains("level demo", Run("down Escape", "up Escape"));
    }
}
