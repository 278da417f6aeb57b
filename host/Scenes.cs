// Does Unity's part for the scenes and prefabs, which are not in the repository: each scene holds
// its game script and the objects that carry a script or a child the code looks up, with the
// inspector's fields set. Every other named object is the engine stand-in's placeholder.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene by hand and fills in the fields that a scene file would otherwise set.
/// </summary>
public static class Scenes
{
    public static void Build(string scene)
    {
        // Host.Start sets this method as SceneManager.builder, so every scene load comes here. The
        // name is printed and kept in Host.scene, which the host's level command checks for "map1"
        // before a level and "level" after it. A name that no case matches builds nothing more.
        Console.WriteLine("scene: " + scene);
        Host.scene = scene;
        switch (scene)
        {
            case "splash":
                new GameObject("splash").AddComponent<splash>();
                break;
            case "enterName":
                new GameObject("enterName").AddComponent<enterName>();
                break;
            case "versus":
                Common();
                mainGameVersus versus = new GameObject("mainGameVersus").AddComponent<mainGameVersus>();
                versus.player1Pref = Prefabs.player1Vs;
                versus.player2Pref = Prefabs.player2Vs;
                Board(versus);
                (versus.spriteNotMusic, versus.spriteMusicP, versus.spriteMusicU) = MusicSprites();
                // Each of these labels starts with a CanvasGroup at alpha 0, so it is fully
                // transparent until the versus script raises it.
                foreach (string label in new[] { "winnerCaption", "p1wins-label", "p2wins-label", "draw-label" })
                    new GameObject(label).AddComponent<CanvasGroup>().alpha = 0;
                break;
            case "solo":
                Common();
                mainGameSolo solo = new GameObject("mainGameSolo").AddComponent<mainGameSolo>();
                solo.player1Pref = Prefabs.playerSolo;
                solo.forkPref = Prefabs.fork;
                solo.giftBoxPref = Prefabs.gift;
                solo.prefPuff = Prefabs.puff;
                Board(solo);
                // There is one forkWarning for each side of the board. Host.Frame watches every
                // object with this script and prints a warning each time its Animation's played
                // count grows.
                foreach (string side in new[] { "Left", "Right", "Top", "Bottom" })
                    new GameObject("forkWarning" + side).AddComponent<forkWarning>();
                // This makes five objects, row1 to row5, each tagged "row", with a bonusRow script
                // and a child named "color".
                for (int i = 1; i <= 5; i++)
                {
                    GameObject row = new GameObject("row" + i) { tag = "row" };
                    row.AddComponent<bonusRow>();
                    new GameObject("color").transform.parent = row.transform;
                }
                break;
            case "level":
                Common();
                mainGameLevel level = new GameObject("mainGameLevel").AddComponent<mainGameLevel>();
                level.player1Pref = Prefabs.playerLevel;
                Board(level);
                // These are built as parent and child because a lookup through Transform.Find gets
                // null for a missing child. Only GameObject.Find makes up a placeholder.
                new GameObject("body").transform.parent = new GameObject("queen").transform;
                new GameObject("bodyCompleted").transform.parent = new GameObject("completed-label").transform;
                break;
            case "soloMenu":
                new GameObject("transitionSideUI").AddComponent<transitionSide>();
                soloMenu menu = new GameObject("soloMenu").AddComponent<soloMenu>();
                (menu.spriteNotMusic, menu.spriteMusicP, menu.spriteMusicU) = MusicSprites();
                break;
            case "map1":
                // On the map's later loads, this new myLevel destroys itself in Awake. The first
                // one was kept by DontDestroyOnLoad and still holds the chosen level.
                new GameObject("myLevel").AddComponent<myLevel>();
                break;
        }
    }

    /// <summary>The board's prefabs and the poop bars, which the three games name alike.</summary>
    static void Board(dynamic game)
    {
        // game is dynamic, so each field name below is bound at run time. A game script that lacks
        // one of these fields throws a RuntimeBinderException when its scene is built, not when it
        // is compiled.
        game.brickPref = Prefabs.brick;
        game.bluePillPref = Prefabs.bluePill;
        game.chiliPref = Prefabs.chili;
        game.heartPref = Prefabs.heart;
        game.bombPref = Prefabs.bomb;
        game.bugGreenPref = Prefabs.bugGreen;
        game.bugBluePref = Prefabs.bugBlue;
        game.bugRedPref = Prefabs.bugRed;
        game.prefFirework = Prefabs.firework;
        game.poopBar1 = new GameObject("poopBar1").AddComponent<Image>();
        game.poopBar2 = new GameObject("poopBar2").AddComponent<Image>();
    }

    /// <summary>
    /// The order is not-music, pressed, music-on, and it matches the spriteNotMusic, spriteMusicP,
    /// spriteMusicU targets the callers deconstruct into.
    /// </summary>
    static (Sprite, Sprite, Sprite) MusicSprites() =>
        (Resources.Load<Sprite>("sprites/musicOff"), Resources.Load<Sprite>("sprites/musicPressed"), Resources.Load<Sprite>("sprites/musicOn"));

    /// <summary>What every game scene holds: camera, decorations, managers, fill bars and the walls round the board.</summary>
    static void Common()
    {
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<camera>();
        new GameObject("cubeGrass").AddComponent<cubeGrass>();
        new GameObject("transitionSideUI").AddComponent<transitionSide>();
        new GameObject("TimeManager").AddComponent<TimeManager>();
        new GameObject("infoCaptionManager").AddComponent<infoCaptionManager>();
        new GameObject("p1FillBar").AddComponent<fillBar>();
        new GameObject("p2FillBar").AddComponent<fillBar>();
        // The board's cells run x 0 to 10 and y 0 to 6. A side wall at x -1 or 11, 1x9 around y 3,
        // spans y -1.5 to 7.5. The top and bottom walls at y 7 and -1, 13 wide around x 5, span x
        // -1.5 to 11.5. Together they close the corners.
        Wall(new Vector3(-1, 3, 0), new Vector2(1, 9));
        Wall(new Vector3(11, 3, 0), new Vector2(1, 9));
        Wall(new Vector3(5, -1, 0), new Vector2(13, 1));
        Wall(new Vector3(5, 7, 0), new Vector2(13, 1));
    }

    static void Wall(Vector3 at, Vector2 size)
    {
        GameObject wall = new GameObject("wall") { tag = "wall" };
        wall.transform.position = at;
        wall.AddComponent<BoxCollider2D>().size = size;
    }
}

/// <summary>The prefabs, with the tags, colliders and children their code expects.</summary>
public static class Prefabs
{
    /// <summary>
    /// Static initializers run in the order written, so each prefab used by a later one, such as
    /// blood, explosion, flame, splat, fireParticles, puff and poop for bugs and players, must be
    /// declared above it. Otherwise that later prefab would receive null.
    /// </summary>
    public static readonly GameObject puff = Make("puff");
    public static readonly GameObject explosion = Make("explosion");
    public static readonly GameObject blood = Make("blood");
    public static readonly GameObject splat = Make("splat");
    public static readonly GameObject fireParticles = Make("fireParticles");
    public static readonly GameObject flame = Make("flame", box: true, trigger: true);
    public static readonly GameObject poop = Make("poop", "poop", box: true, trigger: true, body: true);
    public static readonly GameObject fireworkExplosion = Make("fireworkExplosion");
    public static readonly GameObject firework = Make("firework", body: true);
    public static readonly GameObject fork = Make("fork", box: true, trigger: true);
    public static readonly GameObject brick = Make("brick", "brick", box: true, children: "sprite");
    public static readonly GameObject bluePill = Make("bluePill", "bluePill", box: true, children: "sprite");
    public static readonly GameObject chili = Make("chili", "chili", box: true, children: "sprite");
    public static readonly GameObject bomb = Make("bomb", "bomb", box: true, children: "sprite");
    public static readonly GameObject heart = Make("heart", "heart", box: true);
    public static readonly GameObject gift = Make("gift", "gift", box: true);
    public static readonly GameObject bugGreen = Bug<bugGreen>("bugGreen");
    public static readonly GameObject bugBlue = Bug<bugBlue>("bugBlue");
    public static readonly GameObject bugRed = Bug<bugRed>("bugRed");
    public static readonly GameObject player1Vs = Player("mainPlayerVs1", false, false);
    public static readonly GameObject player2Vs = Player("mainPlayerVs2", false, false);
    public static readonly GameObject playerSolo = Player("mainPlayerSolo", false, true);
    public static readonly GameObject playerLevel = Player("mainPlayerLevel", true, false);

    /// <summary>
    /// This body runs after every field initializer, on the first use of Prefabs. All prefabs
    /// therefore exist before scripts are added that point at one another.
    /// </summary>
    static Prefabs()
    {
        puff.AddComponent<sparks>();
        explosion.AddComponent<sparks>();
        blood.AddComponent<blood>();
        flame.AddComponent<flame>();
        fireworkExplosion.AddComponent<fireworkExplosion>();
        firework.AddComponent<fireworkBall>().Explosion = fireworkExplosion;
        fork.AddComponent<fork>();
        brick.AddComponent<brick>().prefPuff = puff;
        bluePill.AddComponent<bluePill>();
        chili.AddComponent<chilli>();
        bomb b = bomb.AddComponent<bomb>();
        b.prefExplotion = explosion;
        b.prefPuff = puff;
    }

    /// <summary>
    /// Without box there is no collider, so trigger then has no effect. Children are placed with
    /// the parent setter.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", bool box = false, bool trigger = false, bool body = false, params string[] children)
    {
        GameObject go = Engine.Prefab(name);
        go.tag = tag;
        if (box) go.AddComponent<BoxCollider2D>().isTrigger = trigger;
        // Only a poop body is kinematic. For example, poop gets a trigger box and a kinematic
        // body, while firework gets a dynamic body and no box.
        if (body) go.AddComponent<Rigidbody2D>().isKinematic = tag == "poop";
        foreach (string child in children) new GameObject(child).transform.parent = go.transform;
        return go;
    }

    static GameObject Bug<T>(string name) where T : bug, new()
    {
        // Every bug shares the "bug" tag, a box, a body, and children body and face. The face
        // blinks, and the type T decides the colour. Host.Letter tells the colours apart by
        // component.
        GameObject go = Make(name, "bug", box: true, body: true, children: new[] { "body", "face" });
        go.transform.Find("face").gameObject.AddComponent<blinkEyes>();
        T b = go.AddComponent<T>();
        b.prefBlood = blood;
        b.prefExplotion = explosion;
        b.prefFlame = flame;
        b.prefSplat = splat;
        b.pFireParticles = fireParticles;
        return go;
    }

    static GameObject Player(string name, bool level, bool solo)
    {
        GameObject go = Make(name, "mainPlayer", box: true, children: new[] { "boca", "accessory" });
        // The body is added here rather than through Make's body flag, because that flag makes it
        // kinematic only for the "poop" tag.
        go.AddComponent<Rigidbody2D>().isKinematic = true;
        GameObject boca = go.transform.Find("boca").gameObject;
        boca.tag = "boca";
        // Placing boca one unit along local x puts it on the cell ahead of the creature, which
        // faces along transform.right.
        boca.transform.localPosition = new Vector3(1, 0, 0);
        boca.AddComponent<BoxCollider2D>().isTrigger = true;
        mainPlayer p = go.AddComponent<mainPlayer>();
        // With both flags false, the creature plays versus. mainPlayer then tells the two players
        // apart by the "mainPlayerVs2(Clone)" name that Instantiate gives this prefab's copy.
        p.isPlayerLevel = level;
        p.isPlayerSolo = solo;
        p.prefPuff = puff;
        p.prefPoop = poop;
        p.prefFlame = flame;
        return go;
    }
}
