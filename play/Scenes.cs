/*
 * Register pairs each scene name with the method that builds that scene, and each builder creates
 * its objects through Make, Add, MakeButton and Prefab and then links them into the public fields
 * of the game's components. Objects that the game toggles are built active, so that children can
 * be attached, and are deactivated last; Commands.Look reports only active objects. Names carry
 * meaning: Commands.Click takes the first active object with a Button of the given name, and Look
 * prints names, sprite names, tags and positions, so renaming an object here changes both the
 * commands and the output. Each builder calls MakeCamera first.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene that the game loads by name, as the scene would hold it: the objects that the
/// code looks up or holds in fields, buttons wired to their handlers, and prefabs for what it spawns.
/// Art is blank.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The keys are the names that Engine.Load takes; Commands.Start loads "Main Menu" right after
    /// this call, so registration has to come before any load.
    /// </summary>
    public static void Register()
    {
        Engine.Register("Main Menu", MainMenu);
        Engine.Register("MapLevel", MapLevel);
        Engine.Register("Lever1", Lever1);
    }

    /// <summary>
    /// SetParent is called with worldPositionStays false, so the new object keeps its local
    /// position, rotation and scale and starts at its parent's origin. With no parent it stays at
    /// the root.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// Shorthand for a bare object carrying a single component T, where the caller only needs the
    /// component.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component => Make(name, parent).AddComponent<T>();

    /// <summary>
    /// The tag is set on the object that Engine.Prefab returns, not on the one that Make built.
    /// Look lists objects that are not "Untagged", grouped by name with their positions, so the tag
    /// here decides whether copies of the prefab show up in its output.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged", params Type[] components)
    {
        GameObject go = Engine.Prefab(Make(name, null, components));
        go.tag = tag;
        return go;
    }

    /// <summary>
    /// Listeners are added in the order given. A button can have none; for example, Rate, Sound and
    /// Ultimate get no listener here.
    /// </summary>
    static Button MakeButton(string name, Transform parent, params UnityAction[] handlers)
    {
        var button = Add<Button>(name, parent);
        foreach (UnityAction handler in handlers) button.onClick.AddListener(handler);
        return button;
    }

    static Text MakeText(string name, Transform parent = null) => Add<Text>(name, parent);
    /// <summary>A blank sprite named by the field that it fills, so that `look` can tell which is shown.</summary>
    static Sprite Blank(string name, float width = 1, float height = 1) => new Sprite(new Vector2(width, height)) { name = name };

    /// <summary>
    /// Every scene builder calls this first. Camera.main is read through the "MainCamera" tag, and
    /// Commands.Frames runs an extra frame when Camera.main differs before and after a frame, so
    /// each scene needs its own new camera for that check to notice a load. Placing it at z = -10
    /// keeps it in front of the z = 0 plane where everything else is placed.
    /// </summary>
    static void MakeCamera()
    {
        GameObject camera = Make("Main Camera", null, typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
    }

    static void MakeManagerSound()
    {
        // The AudioSource sits on an object named SoundBtn and carries a 0.3 s clip. The same
        // object is handed to ManagerSound, so both refer to one object.
        GameObject button = Make("SoundBtn", null, typeof(AudioSource));
        button.GetComponent<AudioSource>().clip = new AudioClip(0.3f);
        Add<ManagerSound>("ManagerSound").SoundBtn = button;
    }

    static void MainMenu()
    {
        MakeCamera();
        Make("AdManager", null, typeof(AdManager));
        MakeManagerSound();
        var home = Add<HomeButton>("HomeButton");
        home.BtnRate = MakeButton("Rate", null);
        home.BtnSound = MakeButton("Sound", null);
        home.BtnSound.gameObject.AddComponent<Image>();
        home.soundOn = Blank("soundOn");
        home.soundOff = Blank("soundOff");
        home.PopupExit = Make("PopupExit");
        var popup = home.PopupExit.AddComponent<ControlPopupBtnCsS>();
        popup.BtnYes = MakeButton("Yes", home.PopupExit.transform);
        popup.BtnNo = MakeButton("No", home.PopupExit.transform);
        // The popup is built active so that Yes and No can be attached under it, then deactivated.
        // Look does not report it or its buttons until something activates it.
        home.PopupExit.SetActive(false);
        home.Amthanh = Make("Settings");
        // The only way out of Settings is the SettingsClose button, which calls
        // ActionBtnExitClick.
        MakeButton("SettingsClose", home.Amthanh.transform, home.ActionBtnExitClick);
        home.Amthanh.SetActive(false);
        home.RotateStart = Make("RotateStart");
        MakeButton("Play", null, home.ActionBtnPlayClick);
        MakeButton("Endless", null, home.ActionBtnELClick);
        MakeButton("Setting", null, home.ActionBtnSettingClick);
        // Quit runs two listeners in order: HomeButton's handler first, then the lambda that
        // activates PopupExit.
        MakeButton("Quit", null, home.ActionBtnQuitClick, () => home.PopupExit.SetActive(true));
        Add<earthxoay>("Earth").speed = 0.2f;
        Add<rotate>("Rotate");
        Add<ScrollingBackground1>("Background").gameObject.AddComponent<MeshRenderer>().material = new Material();
    }

    static void MapLevel()
    {
        MakeCamera();
        // The list starts empty. The 40 items below become children of Levels and are not added to
        // this list here.
        var levels = Add<LevelController>("Levels");
        levels.Levels = new List<ItemLevelCs>();
        levels.StarOn = Blank("StarOn");
        levels.StarOff = Blank("StarOff");
        levels.lvlock = Blank("lvlock");
        levels.Lvopen = Blank("Lvopen");
        levels.lvboss = Blank("lvboss");
        levels.lvcurrent = Blank("lvcurrent");
        // All 40 items share these three sprite objects.
        Sprite dong = Blank("dong"), bac = Blank("bac"), vang = Blank("vang");
        for (int i = 0; i < 40; i++)
        {
            // All 40 items are named "Level". Since Commands.Click takes the first active match,
            // "click Level" presses whichever comes first in Engine.Objects. Look prefixes an
            // image with its parent's name, so Star1 to Star3 and Box print as "Level/…".
            GameObject level = Make("Level", levels.transform, typeof(Image), typeof(Button));
            var item = level.AddComponent<ItemLevelCs>();
            item.Content = MakeText("Content", level.transform);
            item.text = Make("Label", level.transform);
            item.Stars = new List<Image> { Add<Image>("Star1", level.transform), Add<Image>("Star2", level.transform), Add<Image>("Star3", level.transform) };
            item.box = Make("Box", level.transform, typeof(Image));
            item.dong = dong;
            item.bac = bac;
            item.vang = vang;
        }
        // No parent is given. Look prints "planelv on level X" only after the object has been put
        // under a parent named X.
        Make("planelv", null, typeof(RectTransform));
        var control = Add<ControlMapLevelBtnCs>("ControlMapLevel");
        control.listMoney = new List<int>();
        control.BtnBack = MakeButton("Back", null);
        control.gameObject.AddComponent<MapLevel>();
        MakeManagerSound();
        var scroll = Add<ScrollLevel>("ScrollLevel");
        scroll.IMG = Add<Image>("MapBackground", scroll.transform);
        scroll.IMG.material = new Material();
        var rect = Add<ScrollRect>("ScrollView", scroll.transform);
        // The listener ignores the position it receives and passes the ScrollRect itself to
        // ScrollBG. This is the only ScrollRect in the scene, so Commands.Scroll finds it here.
        rect.onValueChanged.AddListener(position => scroll.ScrollBG(rect));
        MakeText("money");
        // The handler is passed as a function of the item because the ItemBonus it binds to only
        // exists inside MakeShopItem. For example, ItemUltiClick ends up bound to the item that
        // BuyUlti belongs to.
        MakeShopItem(ItemBonus.TypeItem.Type1, "Ulti", item => item.ItemUltiClick);
        MakeShopItem(ItemBonus.TypeItem.Type2, "Protect", item => item.ItemProtectClick);
    }

    /// <summary>
    /// Child names come from name. "Protect" gives ShopProtect holding ProtectCost, ProtectCount
    /// and BuyProtect, so the two shop items never share a button name.
    /// </summary>
    static void MakeShopItem(ItemBonus.TypeItem type, string name, Func<ItemBonus, UnityAction> handler)
    {
        var item = Add<ItemBonus>("Shop" + name);
        item._typeItem = type;
        item.TxtCost = MakeText(name + "Cost", item.transform);
        item.TxtSumItem = MakeText(name + "Count", item.transform);
        MakeButton("Buy" + name, item.transform, handler(item));
    }

    static void Lever1()
    {
        MakeCamera();
        // This has to follow MakeCamera; GameObject.Find looks up the camera by the name that
        // MakeCamera just gave it.
        GameObject.Find("Main Camera").AddComponent<CameraShake>();
        var background = Make("Background", null, typeof(MeshRenderer)).AddComponent<ScrollingBackground>();
        background.mat1 = new Material();
        background.mat2 = new Material();
        background.mat3 = new Material();

        var game = Add<GamePlayController>("GamePlay");
        game.FlyAuto = true;
        // Three separate prefabs, all named and tagged DanEnemy. Every enemy gets all three in
        // DanEnemy, while both BulletGroup shooters use only the first.
        GameObject[] danEnemy = { EnemyBullet(), EnemyBullet(), EnemyBullet() };
        game.StarDiem = Falling("StarDiem", "StarDiem", typeof(JewellCs));
        // TangMau stays Untagged, so Look leaves its copies out, unlike StarDiem and ItemBullet.
        game.TangMau = Falling("TangMau", "Untagged", typeof(UpBloodCs));
        game.ItemDan = new List<GameObject>();
        for (int id = 0; id < 4; id++) game.ItemDan.Add(Falling("ItemBullet" + id, "ItemBullet", typeof(ItemBullet)));
        // Each pickup's ID equals its index in ItemDan, from 0 to 3.
        for (int id = 0; id < 4; id++) game.ItemDan[id].GetComponent<ItemBullet>().ID = id;
        // Each Enemy call also makes its own ExplosionEnemy effect prefab.
        GameObject enemy = Enemy("Enemy", "enemyShip", 0.6f, 150, danEnemy, game.StarDiem);
        GameObject boss = Enemy("Boss", "Boss_1", 2f, 1000, danEnemy, game.StarDiem);
        // Only the boss prefab has its collider switched off.
        boss.GetComponent<PolygonCollider2D>().enabled = false;
        game.ListEnemyPrefab = new List<GameObject>();
        // The loop adds 21 entries. Indices 0 to 12 (13 entries) hold the same enemy prefab, and
        // 13 to 20 (8 entries) hold the boss. They are references to the two prefabs, not copies.
        for (int i = 0; i <= 20; i++) game.ListEnemyPrefab.Add(i <= 12 ? enemy : boss);
        game.ExplosionDan = Effect("ExplosionDan");

        game.popUpWIn = Make("PopupWin", null, typeof(PopUpWinCs));
        game.ScorePlayer = MakeText("WinScore", game.popUpWIn.transform);
        game.HightScore = MakeText("WinHighScore", game.popUpWIn.transform);
        game.Coin = MakeText("Coin", game.popUpWIn.transform);
        game.star1 = Make("star1", game.popUpWIn.transform);
        game.star2 = Make("star2", game.popUpWIn.transform);
        game.star3 = Make("star3", game.popUpWIn.transform);
        // The stars start hidden. Look lists star1 to star3 as "shown" only while they are active.
        foreach (GameObject star in new[] { game.star1, game.star2, game.star3 }) star.SetActive(false);
        MakeButton("Next", game.popUpWIn.transform, game.btnNextLevel);
        // WinMap, LostMap and PauseMap all call btnLoadMapLever but have distinct names, so Click
        // can target each popup's button.
        MakeButton("WinMap", game.popUpWIn.transform, game.btnLoadMapLever);
        game.popUpWIn.SetActive(false);
        game.thanhmauBoss = Make("BossBar");
        Add<Image>("healthBarBoss", game.thanhmauBoss.transform);
        // healthBarBoss is a child of BossBar, so hiding BossBar hides the bar too.
        game.thanhmauBoss.SetActive(false);

        MakePaths();
        var spawner = Add<SpawnEnemyPath>("SpawnEnemyPath");
        // The spawner is placed at y = 6, above the paths' starting height of 5.
        spawner.transform.position = new Vector3(0, 6);
        spawner.enemy = enemy;
        spawner.listobj = new List<GameObject>();

        MakePlayer(game);
        var pause = Add<Pause>("Pause");
        pause.popUpPause = Make("PopupPause");
        pause.ShowLevel = MakeText("ShowLevel", pause.popUpPause.transform);
        MakeButton("Resume", pause.popUpPause.transform, pause.btnResume);
        MakeButton("PauseRestart", pause.popUpPause.transform, game.btnRestartLevel);
        MakeButton("PauseMap", pause.popUpPause.transform, game.btnLoadMapLever);
        pause.popUpPause.SetActive(false);
        // The Pause button lives at the root, so it stays clickable while PopupPause is hidden.
        MakeButton("Pause", null, pause.PauseScreen);

        var sound = Add<SoundController>("SoundController");
        sound.Sources = new List<AudioSource> { sound.gameObject.AddComponent<AudioSource>(), sound.gameObject.AddComponent<AudioSource>() };
        // GetFields returns the public fields, so every public AudioClip field of SoundController
        // gets its own 0.5 s clip. A new clip field is filled with no change here.
        foreach (var field in typeof(SoundController).GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(sound, new AudioClip(0.5f));
        var effects = Add<EffectController>("EffectController");
        effects.Triettieudan = Effect("Triettieudan");
        effects.EatItem = Effect("EatItem");
        effects.Hoimau = Effect("Hoimau");
        var bottom = Add<CleanOverScreen>("Bottom");
        bottom.transform.position = new Vector3(0, -5.6f);
        // The box is 20 wide and 1 high, centred at y = -5.6. It spans x from -10 to 10 and y from
        // -6.1 to -5.1, below the player at y = -3.5.
        bottom.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(20, 1);
    }

    /// <summary>An effect removes itself after 0.3 s.</summary>
    static GameObject Effect(string name) => Prefab(name, "Untagged", typeof(laserGreenShot));

    static GameObject EnemyBullet()
    {
        // The prefab has gravity off and a velocity of 3 units per second straight down.
        GameObject bullet = Prefab("DanEnemy", "DanEnemy", typeof(CircleCollider2D), typeof(Rigidbody2D));
        bullet.GetComponent<CircleCollider2D>().radius = 0.1f;
        bullet.GetComponent<Rigidbody2D>().gravityScale = 0;
        bullet.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -3);
        return bullet;
    }

    static GameObject Falling(string name, string tag, Type kind)
    {
        // kind is the component that gives the pickup its meaning. A gravity scale of 0.2 makes
        // these fall slowly, unlike the enemy bullets, which have gravity off.
        GameObject item = Prefab(name, tag, typeof(CircleCollider2D), typeof(Rigidbody2D), kind);
        item.GetComponent<CircleCollider2D>().radius = 0.2f;
        item.GetComponent<Rigidbody2D>().gravityScale = 0.2f;
        return item;
    }

    static GameObject Enemy(string name, string tag, float size, int score, GameObject[] danEnemy, GameObject star)
    {
        GameObject enemy = Prefab(name, tag, typeof(SpriteRenderer), typeof(PolygonCollider2D));
        // The sprite is named after the prefab ("Enemy" or "Boss") and sized to match the
        // collider: 0.6 for the enemy, 2 for the boss.
        enemy.GetComponent<SpriteRenderer>().sprite = Blank(name, size, size);
        enemy.GetComponent<PolygonCollider2D>().size = new Vector2(size, size);
        var enemyCs = enemy.AddComponent<EnemyCs>();
        enemyCs.DanEnemy = new List<GameObject>(danEnemy);
        enemyCs.ExplosionEnemy = Effect("ExplosionEnemy");
        enemyCs.StarDiem = star;
        enemyCs.ScoreValue = score;
        enemyCs.vaChamColor = new Color(1, 0.3f, 0.3f);
        enemyCs.LstGroupBull = new List<GameObject>();
        for (int i = 0; i < 2; i++)
        {
            var shot = Add<UbhShotCtrl>("BulletGroup" + i, enemy.transform);
            shot.bulletPrefab = danEnemy[0];
            enemyCs.LstGroupBull.Add(shot.gameObject);
        }
        return enemy;
    }

    static void MakePath(Transform parent, params Vector3[] waypoints)
    {
        // Every path object is named "Path". Its parent group identifies which set of paths it
        // belongs to.
        Add<DOTweenPath>("Path", parent).wps = new List<Vector3>(waypoints);
    }

    /// <summary>Six groups of five paths from above to a place in the upper half; the sortie path;
    /// the boss's loops.</summary>
    static void MakePaths()
    {
        Transform groups = Make("PathsEnemy").transform;
        for (int g = 0; g < 6; g++)
        {
            Transform group = Make("Group" + g, groups).transform;
            // g / 2 is integer division, so groups pair up by height: g 0 and 1 end at y 3.4, g 2
            // and 3 at 3.0, g 4 and 5 at 2.6. Even groups come in from x = -2, odd ones from x =
            // 2. For g = 0, i = 0 the path runs (-2, 5), (-1, 3.02), (-1.6, 3.4). The end x values
            // for i = 0 to 4 are -1.6, -0.8, 0, 0.8 and 1.6.
            float side = g % 2 == 0 ? -2 : 2, y = 3.4f - 0.4f * (g / 2);
            for (int i = 0; i < 5; i++)
                MakePath(group, new Vector3(side, 5), new Vector3(side * 0.5f, 2 + y * 0.3f), new Vector3(-1.6f + 0.8f * i, y));
        }
        Transform auto = Make("PathsEnemyAuto").transform;
        // The two auto paths mirror each other: each dips from one side at y = 0 down to (0, -3)
        // and rises to the other side.
        MakePath(auto, new Vector3(-1.5f, 0), new Vector3(0, -3), new Vector3(1.5f, 0));
        MakePath(auto, new Vector3(1.5f, 0), new Vector3(0, -3), new Vector3(-1.5f, 0));
        Transform boss = Make("PathBoss").transform;
        // Both boss paths end where they start, at (0, 3) and (-1, 2.5), so they can be run again
        // and again without a jump.
        MakePath(boss, new Vector3(0, 3), new Vector3(-1.5f, 3.5f), new Vector3(0, 2.5f), new Vector3(1.5f, 3.5f), new Vector3(0, 3));
        MakePath(boss, new Vector3(-1, 2.5f), new Vector3(1, 2.5f), new Vector3(1, 3.5f), new Vector3(-1, 3.5f), new Vector3(-1, 2.5f));
    }

    static GameObject PlayerBullet(string name, int damage, params Type[] kind)
    {
        // One of the types in kind must be a Bullet_Player. Otherwise GetComponent returns null
        // and setting scoreDan throws.
        GameObject bullet = Prefab(name, "BulletPlayer", kind);
        bullet.AddComponent<CircleCollider2D>().radius = 0.1f;
        var shot = bullet.GetComponent<Bullet_Player>();
        shot.scoreDan = damage;
        shot.speed = 8;
        return bullet;
    }

    static void MakePlayer(GamePlayController game)
    {
        GameObject player = Make("Player", null, typeof(CircleCollider2D), typeof(Animator));
        // The player is tagged "Eat", so Look lists it with its position, starting at (0, -3.5).
        player.tag = "Eat";
        player.transform.position = new Vector3(0, -3.5f);
        player.GetComponent<CircleCollider2D>().radius = 0.3f;
        var playerCs = player.AddComponent<PlayerCs>();
        playerCs.speed = 20;
        playerCs.bullet = Make("BossGun", player.transform);
        var bossGun = playerCs.bullet.AddComponent<BulletPlayer>();
        bossGun.bullet_player = new List<GameObject>();
        // Three separate BossBullet prefabs, each doing 10 damage. BossGun starts inactive.
        for (int i = 0; i < 3; i++) bossGun.bullet_player.Add(PlayerBullet("BossBullet", 10, typeof(BullPlay1Cs)));
        playerCs.bullet.SetActive(false);

        var health = player.AddComponent<healthBar>();
        health.animator = player.GetComponent<Animator>();
        // Look prints an image's fill amount when it is below 1, so this bar shows up as "image
        // Health: 0.xx" once its fill drops.
        health.Bar = Make("Health", null, typeof(Image));
        health.level = MakeText("Level");
        health.ScorePlayer = MakeText("Score");
        health.mangText = MakeText("Lives");
        health.textProtect = MakeText("ProtectCount");
        health.textUlti = MakeText("UltiCount");
        health.popUpLost = Make("PopupLost");
        health.ScorePlayerLost = MakeText("LostScore", health.popUpLost.transform);
        health.highScore = MakeText("LostHighScore", health.popUpLost.transform);
        MakeButton("Restart", health.popUpLost.transform, game.btnRestartLevel);
        MakeButton("LostMap", health.popUpLost.transform, game.btnLoadMapLever);
        health.popUpLost.SetActive(false);
        health.player = player;
        // The shield is a child of the player, so it follows the player. Look reports it as "shown
        // Shield" while it is active.
        health.Baoveobj = Make("Shield", player.transform, typeof(CircleCollider2D));
        health.Baoveobj.GetComponent<CircleCollider2D>().radius = 0.8f;
        health.Baoveobj.AddComponent<Protect>().explosion_Dan = Effect("ExplosionShield");
        health.Baoveobj.SetActive(false);
        health.ExplosionEnemy = Effect("ExplosionEnemy");
        health.ExplosionPlayer = Effect("ExplosionPlayer");
        health.ExplosionStar = Effect("ExplosionStar");
        health.ExplosionItem = Effect("ExplosionItem");
        health.ExplosionDinhDan = Effect("ExplosionDinhDan");
        health.ExplosionLost = Effect("ExplosionLost");

        var guns = player.AddComponent<GunController>();
        guns.Gun_player = new List<GameObject>();
        var gun1 = Add<Gun1>("Gun1", player.transform);
        gun1.frequency = 0.25f;
        gun1.Bullet = new List<GameObject>();
        // Damage rises by level: 20, 30 and 40.
        for (int i = 0; i < 3; i++) gun1.Bullet.Add(PlayerBullet("Bullet1", 20 + 10 * i, typeof(BullPlay1Cs)));
        var gun2 = Add<Gun2>("Gun2", player.transform);
        gun2.frequency = 0.4f;
        gun2.Bullet = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            GameObject bullet = PlayerBullet("Bullet2", 10 + 5 * i, typeof(Rigidbody2D), typeof(BullPlay2CS));
            bullet.GetComponent<Rigidbody2D>().gravityScale = 0;
            // The three Bullet2 prefabs have Lv 0 to 2 and damage 10, 15 and 20.
            bullet.GetComponent<BullPlay2CS>().Lv = i;
            gun2.Bullet.Add(bullet);
        }
        var gun3 = Add<Gun3>("Gun3", player.transform);
        gun3.Bullet = new List<GameObject>();
        gun3.Laser = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            var laser = Add<BullPlay3Cs>("Laser" + i, gun3.transform);
            laser.tag = "Laser";
            // For i = 0 to 2 the lasers deal 5, 10 and 15 damage and are 0.2, 0.4 and 0.6 wide.
            // The 10-high box is offset up by 5, so it reaches from the gun up to 10 units above
            // it. Only Laser0 starts active.
            laser.scoreDan = 5 + 5 * i;
            var beam = laser.gameObject.AddComponent<BoxCollider2D>();
            beam.size = new Vector2(0.2f + 0.2f * i, 10);
            beam.offset = new Vector2(0, 5);
            laser.gameObject.SetActive(i == 0);
            gun3.Laser.Add(laser.gameObject);
        }
        foreach (Gun_PlayerCs gun in new Gun_PlayerCs[] { gun1, gun2, gun3 })
        {
            gun.transform.localPosition = new Vector3(0, 0.4f);
            guns.Gun_player.Add(gun.gameObject);
            // All three guns sit at local (0, 0.4) on the player, in the order gun1, gun2, gun3 in
            // Gun_player, and only gun1 starts active.
            gun.gameObject.SetActive(gun == gun1);
        }
        MakeButton("Protect", null, health.Showprotected);
        MakeButton("Ultimate", null);
    }
}
