// The scenes that Unity would load from scene files, built in code: map1 (the level with its title),
// demo and game (the ad SDK's samples), registered for Application.LoadLevel.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// These keys are the names that load and Main check for.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["map1"] = Map1;
        Engine.scenes["demo"] = () => Obj("Menu", 0, 0).AddComponent<DemoScript>();
        Engine.scenes["game"] = Game;
    }

    /// <summary>
    /// x and y are local to the parent, or world coordinates when there is none; z is always 0.
    /// </summary>
    static GameObject Obj(string name, float x, float y, GameObject parent = null, string tag = "Untagged", int layer = 0, bool active = true)
    {
        GameObject go = new GameObject(name) { tag = tag, layer = layer };
        if (parent != null)
            go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static GameObject Prefab(GameObject go)
    {
        Engine.Prefab(go);
        return go;
    }

    /// <summary>
    /// Every projectile carries T, a Rigidbody2D and an Animator that stays off unless animated is
    /// set.
    /// </summary>
    static GameObject Projectile<T>(string name, string tag, bool animated = false) where T : MonoBehaviour, new()
    {
        GameObject go = Obj(name, 0, 0, null, tag);
        go.AddComponent<T>();
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Animator>().enabled = animated;
        return Prefab(go);
    }

    /// <summary>
    /// Enemies get tag enemy, layer 9, a 1 by 2 collider and an Animator that is on. Callers switch
    /// the Animator off where needed.
    /// </summary>
    static GameObject Enemy(string name, float x, float y)
    {
        GameObject go = Obj(name, x, y, null, "enemy", 9);
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        return go;
    }

    /// <summary>
    /// Props stand at y 0.5, with a sprite named after them and their Animator off.
    /// </summary>
    static GameObject Prop(string name, float x)
    {
        GameObject go = Obj(name, x, 0.5f);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        go.AddComponent<Animator>().enabled = false;
        return go;
    }

    /// <summary>
    /// Takes x, y pairs, so the count must be even; an odd count throws at xy[i + 1]. For example,
    /// (h, -0.6f, 0.2f, -0.4f, 0.6f) makes Point0 at (-0.6, 0.2) and Point1 at (-0.4, 0.6) under h.
    /// </summary>
    static void Points(GameObject parent, params float[] xy)
    {
        for (int i = 0; i < xy.Length; i += 2)
            Obj("Point" + i / 2, xy[i], xy[i + 1], parent);
    }

    static void Map1()
    {
        GameObject bullet = Projectile<Bullet>("Bullet", "BulletPlayer");
        GameObject boomPlayer = Projectile<BoomPlayer>("BoomPlayer", "BoomPlayer");
        GameObject bulletEnemy = Projectile<Bullet>("BulletEnemy", "BulletEnemy");
        GameObject boomEnemy = Projectile<BoomEnemy>("BoomEnemy", "BoomEnemy", true);
        // This one is wired to no field and is kept in Engine.resources under the key 1869. It
        // shares BulletRocket with TankShell, and only TankShell gets BulletTank.
        Engine.resources["1869"] = Projectile<BulletRocket>("1869", "BoomEnemy");
        GameObject tankShell = Projectile<BulletRocket>("TankShell", "BoomBoss");
        tankShell.GetComponent<BulletRocket>().BulletTank = true;
        GameObject planeBomb = Projectile<BoomEnemy>("PlaneBomb", "BoomBoss", true);
        GameObject itemDan = Prefab(Obj("itemDan", 0, 0, null, "itemDan"));
        GameObject itemBoom = Prefab(Obj("itemBoom", 0, 0, null, "itemBoom"));

        // Starts over the title, which also sits at x -6.
        GameObject camera = Obj("Camera", -6, 0, null, "MainCamera");
        // Obj always sets z to 0, so the camera's -10 has to be set afterwards.
        camera.transform.localPosition = new Vector3(-6, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        StartGame intro = camera.AddComponent<StartGame>();
        CameraFollow follow = camera.AddComponent<CameraFollow>();

        GameObject title = Obj("Start", -6, 0);
        GameObject logo = Obj("Logo", 0, 2, title);
        // Starts at zero width and height.
        logo.transform.localScale = new Vector3(0, 0, 1);
        GameObject background = Obj("Background", 0, 0, title);
        background.AddComponent<SpriteRenderer>();
        GameObject[] shots = { Obj("Dan1", -1, 0, title, active: false), Obj("Dan2", 0, 0, title, active: false), Obj("Dan3", 1, 0, title, active: false) };
        btnPlay play = Obj("btnPlay", 0, -2, title).AddComponent<btnPlay>();
        GameObject sound = Obj("btnSound", 3, -2, title);
        btnSound soundSwitch = sound.AddComponent<btnSound>();
        soundSwitch.SoundOn = new Sprite { name = "SoundOn" };
        soundSwitch.SoundOff = new Sprite { name = "SoundOff" };
        // The sound button starts by showing SoundOn.
        sound.AddComponent<SpriteRenderer>().sprite = soundSwitch.SoundOn;
        Obj("btnRate", -3, -2, title).AddComponent<btnRate>();

        // The Canvas starts inactive, so click on anything under it, the HUD included, reports
        // inactive until the Canvas is shown.
        GameObject canvas = Obj("Canvas", 0, 0, null, active: false);
        Obj("Controls", 0, 0, canvas);
        GameObject hud = Obj("HUD", 0, 0, canvas);
        GameObject health = Obj("Health", 0, 0, hud);
        Button healthBar = health.AddComponent<Button>();
        health.AddComponent<Image>();
        Text txtDan = Obj("txtDan", 0, 0, hud).AddComponent<Text>();
        Text txtBoom = Obj("txtBoom", 0, 0, hud).AddComponent<Text>();
        // btnRespawn sits under an inactive GameOver, so it stays unclickable even while the
        // Canvas is active.
        GameObject respawn = Obj("btnRespawn", 0, 0, Obj("GameOver", 0, 0, canvas, active: false));
        GameObject popup = Obj("NextLevelPopup", 0, 0, canvas);
        // Starts at zero width and height, like the logo.
        popup.transform.localScale = new Vector3(0, 0, 1);

        GameObject player = Obj("Player", -16, 1, null, "Player", 10);
        ControllPlayer hero = player.AddComponent<ControllPlayer>();
        player.AddComponent<SpriteRenderer>().enabled = false;
        player.AddComponent<Animator>().enabled = false;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        // The two heads are wired alike except for LongGun; only HeadShort starts active.
        foreach (bool longGun in new[] { false, true })
        {
            GameObject head = Obj(longGun ? "HeadLong" : "HeadShort", 0, 0.5f, player, active: !longGun);
            head.AddComponent<Animator>();
            HeadPlayer gun = head.AddComponent<HeadPlayer>();
            gun.Dan = bullet;
            gun.Boom = boomPlayer;
            gun.txtDan = txtDan;
            gun.txtBoom = txtBoom;
            gun.cp = hero;
            gun.LongGun = longGun;
            // Six points per head, named Point0 to Point5.
            Points(head, -0.8f, 0.1f, -0.8f, 0, -0.8f, -0.3f, -0.6f, 0.2f, -0.6f, -0.2f, -0.5f, 0.5f);
        }
        Obj("Foot", 0, -0.5f, player).AddComponent<Animator>();
        Obj("GroundCheck", 0, -1, player);
        hero.pos = Obj("Aim", 0, 0.5f, player).transform;
        hero.Health = healthBar;
        hero.canvas = canvas;
        hero.btnRespawn = respawn;

        ControllSound sounds = Obj("Sound", 0, 0).AddComponent<ControllSound>();
        // Every public AudioClip field of ControllSound gets a clip named after the field, so a
        // new clip field needs no line here.
        foreach (FieldInfo clip in typeof(ControllSound).GetFields())
            if (clip.FieldType == typeof(AudioClip))
                clip.SetValue(sounds, new AudioClip { name = clip.Name });
        // A centre at y -0.5 and a height of 1 put the ground's top at y 0. Bodies at y 1 with a
        // height of 2, as Player and Enemy give, rest their bottom edge on it.
        Obj("Ground", 0, -0.5f, null, "ground", 8).AddComponent<BoxCollider2D>().size = new Vector2(2000, 1);

        foreach (string name in new[] { "ChiHuy", "ChiHuyAfraid" })
        {
            GameObject soldier = Enemy(name, name == "ChiHuy" ? 20 : 30, 1);
            ChiHuy s = soldier.AddComponent<ChiHuy>();
            s.Dan = bulletEnemy;
            s.Boom = boomEnemy;
            s.itemBullet = itemDan;
            s.itemBoom = itemBoom;
            s.Afraid = name == "ChiHuyAfraid";
            Points(soldier, -0.6f, 0.2f, -0.4f, 0.6f);
        }
        foreach (string name in new[] { "AkaEnemy", "AkaEnemy2" })
        {
            GameObject rifleman = Enemy(name, name == "AkaEnemy" ? 40 : 220, 1);
            AkaEnemy aka = rifleman.AddComponent<AkaEnemy>();
            aka.Dan = bulletEnemy;
            aka.itemBullet = itemDan;
            aka.itemBoom = itemBoom;
            aka.im = name == "AkaEnemy2";
            Points(rifleman, -0.6f, 0.2f);
        }
        Prop("Container", 41.5f).AddComponent<Container>().HP = 10;

        foreach (string name in new[] { "BanRocket", "BanRocket2" })
        {
            GameObject rocketman = Enemy(name, name == "BanRocket" ? 60 : 240, 1);
            BanRocket rocket = rocketman.AddComponent<BanRocket>();
            rocket.cha = true;
            rocket.top = name == "BanRocket2";
            rocket.itemBullet = itemDan;
            rocket.itemBoom = itemBoom;
            Obj("Rocket", -0.5f, 0.5f, rocketman).AddComponent<Animator>();
        }
        Prop("GiaTreo", 62).AddComponent<GiaTreo>();

        GameObject tank = Enemy("BossTank", 80, 1);
        // The tank's own Animator is off, and of its five parts only Part4 animates.
        tank.GetComponent<Animator>().enabled = false;
        for (int i = 0; i < 5; i++)
            Obj("Part" + i, 0, 0, tank).AddComponent<Animator>().enabled = i == 4;
        BossTank boss = tank.AddComponent<BossTank>();
        boss.HP = 30;
        boss.cha = true;
        boss.cf = follow;
        boss.pos = Obj("Muzzle", -2, 0.5f, tank).transform;
        boss.Dan = tankShell;

        foreach (string name in new[] { "MayBay", "MayBay2" })
        {
            // Planes fly at y 3 with their Animator off. Both share the popup, and only MayBay2
            // sets endMap.
            GameObject plane = Enemy(name, name == "MayBay" ? 100 : 260, 3);
            plane.GetComponent<Animator>().enabled = false;
            plane.AddComponent<Rigidbody2D>();
            MayBay bomber = plane.AddComponent<MayBay>();
            bomber.HP = 10;
            bomber.Dan = planeBomb;
            bomber.cf = follow;
            bomber.NextLevel = popup;
            bomber.endMap = name == "MayBay2";
        }

        GameObject general = Enemy("TuongQuan", 120, 1);
        general.AddComponent<Rigidbody2D>();
        general.AddComponent<TuongQuan>();

        GameObject sandbag = Prop("BaoCat", 140);
        sandbag.AddComponent<PolygonCollider2D>();
        sandbag.AddComponent<BaoCat>();
        // Both halves start inactive.
        Obj("Half0", 0, 0, sandbag, active: false);
        Obj("Half1", 0, 0, sandbag, active: false);
        GameObject car = Prop("OtoController", 150);
        car.AddComponent<PolygonCollider2D>();
        car.AddComponent<OtoController>();
        GameObject truck = Prop("OtoTai", 160);
        truck.AddComponent<PolygonCollider2D>();
        truck.AddComponent<Rigidbody2D>();
        truck.AddComponent<OtoTai>().no = new Sprite { name = "no" };
        Obj("Cargo", 0, 1, truck);
        foreach (string name in new[] { "ThungXang", "ThungXang2" })
        {
            GameObject barrel = Prop(name, name == "ThungXang" ? 170 : 180);
            barrel.AddComponent<BoxCollider2D>().size = new Vector2(1, 1.5f);
            barrel.AddComponent<ThungXang>();
        }
        // NextLevel stands at x 200. AkaEnemy2, BanRocket2 and MayBay2 stand beyond it, at x 220,
        // 240 and 260.
        GameObject end = Obj("NextLevel", 200, 1);
        end.AddComponent<BoxCollider2D>();
        end.AddComponent<NextLevel>().objPopUp = popup;
        // The three sections start inactive and are handed only to CameraFollow.map.
        GameObject[] sections = { Obj("Map1", 0, 0, active: false), Obj("Map2", 0, 0, active: false), Obj("Map3", 0, 0, active: false) };

        // This wiring comes after the objects it refers to have all been built.
        intro.bground = background;
        intro.Logo = logo;
        intro.Dan1 = shots[0];
        intro.Dan2 = shots[1];
        intro.Dan3 = shots[2];
        intro.GunShot = new AudioClip { name = "GunShot" };
        intro.canvas = canvas;
        intro.Player = player;
        intro.objStart = title;
        follow.player = player;
        follow.map = sections;
        follow.NextLevel = popup;
        follow.MoveHor = true;
        play.canvas = canvas;
        play.Player = player;
        play.objStart = title;
    }

    static void Game()
    {
        GamePlay game = Obj("GamePlay", 0, 0).AddComponent<GamePlay>();
        // Both loading objects start inactive.
        game.loadingTH2 = Obj("LoadingTH2", 0, 0, active: false);
        game.loadingTH3 = Obj("LoadingTH3", 0, 0, active: false);
    }
}
