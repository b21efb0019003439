// Plays the Unity player's part: builds the scenes "Home" and "Level1".."Level3" as the Unity
// scenes would hold them (objects, inspector values, wiring), and plays a person's input.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DigitalRuby.SoundManagerNamespace;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// MainMenu and NextLevelManager get this as gameLevels, and Home builds this many level
    /// buttons, so the three stay equal.
    /// </summary>
    public const int Levels = 3;
    public static string Current { get; private set; }

    /// <summary>Starts the game as the player does: the Home scene and its first frame.</summary>
    public static void Launch()
    {
        // This is set before any frame runs, because Engine.Frame hands a scene requested with
        // SceneManager.LoadScene to this callback at the end of that frame.
        Engine.BuildScene = Build;
        Build("Home");
        Engine.Frame();
    }

    public static void Build(string name)
    {
        Current = name;
        // Any name but "Home", such as "Level2", builds the same level layout; only Current tells
        // the levels apart here.
        if (name == "Home") Home();
        else Level();
    }

    /// <summary>Adds a component with its inspector values, given as an object's properties.</summary>
    public static T With<T>(this GameObject go, object fields = null) where T : Component, new()
    {
        T component = go.AddComponent<T>();
        // With no fields nothing is set. Otherwise each property of the anonymous object must
        // match a field of T, public or not, by name, or GetField gives null and SetValue throws.
        foreach (PropertyInfo field in fields?.GetType().GetProperties() ?? new PropertyInfo[0])
        {
            typeof(T).GetField(field.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, field.GetValue(fields));
        }
        return component;
    }

    public static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        // The position is set before SetParent, which keeps the world position, so x and y are
        // world coordinates: GroundPoint made at (0, 0) under the runner at (0, 1) keeps a local
        // offset of (0, -1).
        go.transform.position = new Vector3(x, y);
        go.transform.SetParent(parent);
        return go;
    }

    static Canvas Screen(string name, Transform parent, int sortingOrder = 0)
    {
        Canvas canvas = Make(name, parent).With<Canvas>();
        // Canvases start at order 0. The three end-of-play screens get 1, so Click prefers their
        // buttons over same-named ones showing on order-0 canvases, and Show lists them last.
        canvas.sortingOrder = sortingOrder;
        return canvas;
    }

    static Button Button(string name, Component parent)
    {
        return Make(name, parent.transform).With<Button>();
    }

    static Text Text(string name, Component parent)
    {
        return Make(name, parent.transform).With<Text>();
    }

    static Image Image(string name, Transform parent)
    {
        return Make(name, parent).With<Image>();
    }

    static AudioSource Source(string clip, Transform parent)
    {
        AudioSource source = Make(clip, parent).With<AudioSource>();
        source.clip = new AudioClip(clip);
        return source;
    }

    static BoxCollider2D Box(GameObject go, float width, float height, bool isTrigger = false)
    {
        BoxCollider2D box = go.With<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = isTrigger;
        return box;
    }

    static void Home()
    {
        GameObject sound = Make("SoundScript");
        // There are seven sound sources in this order plus one music source, each a child object
        // of SoundScript named after its clip; the array positions follow this list.
        sound.With<SoundScript>(new
        {
            SoundAudioSources = new[] { "click", "jump", "slide", "coin", "star", "trap", "goal" }.Select(clip => Source(clip, sound.transform)).ToArray(),
            MusicAudioSources = new[] { Source("music", sound.transform) },
        });
        Make("AdManager").With<AdManager>(new { bannerId = "banner-unit", fullId = "interstitial-unit" });

        Canvas menu = Screen("Menu", null), list = Screen("LevelList", null);
        Button volume = Button("Volume", menu);
        volume.gameObject.With<Image>();
        Make("MainMenu").With<MainMenu>(new
        {
            canvasMenu = menu, canvasLevels = list, gameLevels = Levels, menuMusic = new AudioClip("menu"),
            buttonPlay = Button("Play", menu), buttonLevels = Button("Levels", menu), buttonStore = Button("Store", menu),
            buttonExit = Button("Exit", menu), buttonVolume = volume, buttonHome = Button("Home", list),
            buttonPlay2 = Button("Play2", list), volumeSprite = new Sprite("volume"), muteSprite = new Sprite("mute"),
        });

        // Each level button: child 0 the level icon with its number and lock, child 1 three stars.
        var levelButtons = new List<Button>();
        for (int i = 1; i <= Levels; i++)
        {
            Button button = Button("Level" + i, list);
            Image icon = Image("Icon", button.transform);
            Text("Number", icon);
            Image("Lock", icon.transform);
            Transform stars = Make("Stars", button.transform).transform;
            for (int s = 0; s < 3; s++) Image("Star", stars);
            levelButtons.Add(button);
        }
        Make("LockManager").With<LockManager>(new
        {
            levelsButton = levelButtons, level_A_Icon = new Sprite("level"), level_I_Icon = new Sprite("level_off"),
            level_Lock_Icon = new Sprite("locked"), level_Unlock_Icon = new Sprite("open"),
            star_A_Icon = new Sprite("star"), star_I_Icon = new Sprite("no_star"),
        });

        GameObject next = Make("NextLevelManager");
        Canvas complete = Screen("LevelComplete", next.transform, 1);
        next.With<NextLevelManager>(new
        {
            nextLevelManager = complete, gameLevels = Levels, levelText = Text("Level", complete), coinText = Text("Coins", complete),
            starImage = Enumerable.Range(0, 3).Select(s => Image("Star", complete.transform)).ToList(),
            starInactive = new Sprite("no_star"), starActive = new Sprite("star"),
            buttonNext = Button("Next", complete), buttonReplay = Button("Replay", complete), buttonLevels = Button("Levels", complete),
        });

        GameObject over = Make("GOverManager");
        Canvas overCanvas = Screen("GameOver", over.transform, 1);
        over.With<GOverManager>(new
        {
            overManager = overCanvas, buttonRestart = Button("Restart", overCanvas), buttonLevels = Button("Levels", overCanvas),
            buttonStore = Button("Store", overCanvas), buttonExit = Button("Exit", overCanvas),
        });

        GameObject finished = Make("FinnishedManager");
        Canvas finishedCanvas = Screen("AllComplete", finished.transform, 1);
        finished.With<FinnishedManager>(new
        {
            canvasComplete = finishedCanvas, buttonReplay = Button("Replay", finishedCanvas),
            buttonLevels = Button("Levels", finishedCanvas), buttonStore = Button("Store", finishedCanvas),
        });
    }

    static void Level()
    {
        // Only the ground is given layer 8, and selectGround below is the mask 1 << 8 = 256, which
        // names that layer alone.
        const int groundLayer = 8;
        GameObject ground = Make("Ground", null, 490, -0.5f);
        ground.layer = groundLayer;
        Box(ground, 1000, 1);

        Canvas hud = Screen("HUD", null);
        Text level = Text("Level", hud), coins = Text("Coins", hud), stars = Text("Stars", hud);
        Button pause = Button("Pause", hud);
        GameObject tapPanel = Make("TapToPlay", hud.transform), pauseMenu = Make("PauseMenu", hud.transform);
        Button tap = Button("Tap", tapPanel.transform);

        // The runner: its first box is the body that a slide turns off, the second its feet.
        GameObject runner = Make("Player", null, 0, 1);
        runner.tag = "Player";
        Player player = runner.With<Player>(new { gameMusic = new AudioClip("game"), panelButton = tapPanel, LevelLext = level, coinText = coins, starText = stars });
        tap.onClick.AddListener(player.PlayGame);
        Transform groundPoint = Make("GroundPoint", runner.transform, 0, 0).transform;
        runner.With<PlayerControler>(new
        {
            selectGround = (LayerMask)(1 << groundLayer), speedMouvement = 5f, groundPoints = new[] { groundPoint }, pointRadius = 0.2f, jumpForce = 400f,
        });
        runner.With<Rigidbody2D>();
        // The order of these two boxes matters: GetComponent returns the first, so Contact hands
        // other objects the 1 by 2 body, not the 0.5 by 2 feet.
        Box(runner, 1, 2);
        Box(runner, 0.5f, 2);
        Animator animator = runner.With<Animator>();
        // Jump has length 0 and lasts until its bool turns false. Slide has length 1, so the
        // animators' per-frame Advance leaves it once deltaTime has summed to 1.
        animator.AddState("jump", 0, new JumpBehaviour());
        animator.AddState("slide", 1, new SlideBehaviour());

        // The shorthand pauseMenu sets the field of that name. Its four buttons are children of
        // that object, so they show only while it is active.
        Make("PauseManager").With<PauseManager>(new
        {
            pauseMenu, buttonPause = pause, buttonResume = Button("Resume", pauseMenu.transform), buttonRestart = Button("Restart", pauseMenu.transform),
            buttonLevels = Button("Levels", pauseMenu.transform), buttonExit = Button("Home", pauseMenu.transform),
        });

        GameObject background = Make("Background", runner.transform);
        background.With<Renderer>();
        background.With<ParallaxScript>(new { target = runner.transform, min_X = 0f, max_X = 400f, speed = 0.01f });

        // Two coins and two stars stand at x 20 to 35, each with a trigger box, so Hit sends them
        // trigger messages.
        foreach (var (name, tag, x) in new[] { ("Coin1", "coin", 20), ("Coin2", "coin", 25), ("Star1", "star", 30), ("Star2", "star", 35) })
        {
            GameObject item = Make(name, null, x, 1);
            item.tag = tag;
            Box(item, 1, 1, true);
            item.With<PlayerEat>();
        }
        // The trap and the goal (tagged "NextLevel") also get trigger boxes, so Leave sends them
        // nothing.
        GameObject trap = Make("Trap", null, 60, 0.5f), goal = Make("Goal", null, 100, 1);
        trap.tag = "trap";
        goal.tag = "NextLevel";
        Box(trap, 1, 1, true);
        Box(goal, 1, 4, true);

        GameObject box = Make("Box", null, 120, 3);
        box.With<Rigidbody2D>();
        Box(box, 1, 1);
        box.With<BoxScript>(new { gravityForce = 0.5f });
        GameObject groundFall = Make("GroundFall", null, 140, 3);
        groundFall.With<Rigidbody2D>();
        Box(groundFall, 3, 0.5f);
        groundFall.With<GroundFall>(new { fallSpeed = 1f });
        // DetectionBody is made at (160, 3), half a unit below its parent. Its Rigidbody2D is
        // created while the anonymous object is built, and Detection gets it as gravity.
        GameObject detection = Make("Detection", null, 160, 3.5f), body = Make("DetectionBody", detection.transform, 160, 3);
        Box(detection, 3, 0.5f);
        detection.With<Detection>(new { fallSpeed = 1f, gravity = body.With<Rigidbody2D>() });
        Box(body, 3, 0.5f);
        Make("Saw", null, 80, 3).With<TurnObject>(new { speed = 2f });
    }

    /// <summary>Presses the showing button of that name on the topmost canvas, then runs two frames.</summary>
    public static void Click(string name)
    {
        // The candidates are buttons of that name on active objects whose nearest Canvas is
        // enabled. The highest sortingOrder wins, and OrderByDescending keeps creation order among
        // ties, so the first one made is pressed.
        Button button = Engine.Objects.Select(o => o.GetComponent<Button>())
            .Where(b => b != null && b.name == name && b.gameObject.activeInHierarchy && CanvasOf(b.transform).enabled)
            .OrderByDescending(b => CanvasOf(b.transform).sortingOrder).FirstOrDefault();
        // With no match this line is printed and Press is skipped, but the frames still run.
        if (button == null) Engine.Print("no button " + name + " showing");
        button?.Press();
        // Two frames are run because a press that calls SceneManager.LoadScene builds the new
        // scene only at the end of the next frame; the second frame then runs that scene's Awake
        // and Start.
        Frames(2);
    }

    /// <summary>A swipe, pressed in one frame and released in the next.</summary>
    public static void Swipe(bool touch, float x1, float y1, float x2, float y2)
    {
        // Engine.Frame clears the touches and mouse flags at its end, so Began is seen in one
        // frame only and Ended in the next. mousePosition is not cleared.
        Press(touch, TouchPhase.Began, x1, y1);
        Engine.Frame();
        Press(touch, TouchPhase.Ended, x2, y2);
        Engine.Frame();
    }

    static void Press(bool touch, TouchPhase phase, float x, float y)
    {
        if (touch) Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
        else
        {
            Input.mousePosition = new Vector3(x, y);
            Input.mouseDown = phase == TouchPhase.Began;
            Input.mouseUp = phase == TouchPhase.Ended;
        }
    }

    /// <summary>The runner meets the named object: a trigger's enter, else a collision's.</summary>
    public static void Hit(string name)
    {
        Contact(name, "OnTriggerEnter2D", "OnCollisionEnter2D");
    }

    public static void Leave(string name)
    {
        Contact(name, null, "OnCollisionExit2D");
    }

    static void Contact(string name, string trigger, string collision)
    {
        GameObject runner = Find("Player"), other = Find(name);
        if (runner == null || other == null)
        {
            Engine.Print("no " + (runner == null ? "runner" : name) + " here");
            return;
        }
        BoxCollider2D box = other.GetComponent<BoxCollider2D>();
        // Leave passes no trigger name, so leaving a trigger sends nothing but still runs the
        // frames. In either case the other object hears first, then the runner.
        if (box.isTrigger && trigger != null)
        {
            other.SendMessage(trigger, runner.GetComponent<BoxCollider2D>());
            runner.SendMessage(trigger, box);
        }
        else if (!box.isTrigger)
        {
            other.SendMessage(collision, new Collision2D(runner));
            runner.SendMessage(collision, new Collision2D(other));
        }
        Frames(2);
    }

    public static void Wait(float seconds)
    {
        // Each second counts as 50 frames, rounded to a whole frame: wait 1 runs 50 frames and
        // wait 0 runs none.
        Frames((int)System.Math.Round(seconds / 0.02f));
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    public static GameObject Find(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    /// <summary>
    /// This climbs from the transform itself up through its parents to the first that holds a
    /// Canvas. Every button passed in must sit under a Canvas, as all those built here do.
    /// </summary>
    static Canvas CanvasOf(Transform t)
    {
        while (t.GetComponent<Canvas>() == null) t = t.parent;
        return t.GetComponent<Canvas>();
    }

    /// <summary>What the screen shows: the scene, then each canvas or panel showing with its parts.</summary>
    public static string Show()
    {
        var lines = new List<string> { "scene " + Current };
        // Only enabled canvases on active objects are listed, lowest sortingOrder first, so the
        // order-1 screens follow the menus and HUD.
        foreach (Canvas canvas in Engine.Objects.Select(o => o.GetComponent<Canvas>())
            .Where(c => c != null && c.enabled && c.gameObject.activeInHierarchy).OrderBy(c => c.sortingOrder))
        {
            Panel(canvas.transform, lines, "");
        }
        GameObject runner = Find("Player");
        if (runner != null) lines.Add("Player at " + runner.transform.position);
        return string.Join("\n", lines);
    }

    static void Panel(Transform panel, List<string> lines, string indent)
    {
        var parts = new List<string>();
        // The header's slot is reserved before the children are walked, so it precedes nested
        // panels' lines; it is filled in once this panel's parts are known.
        int at = lines.Count;
        lines.Add(null);
        foreach (Transform child in Children(panel))
        {
            // A child becomes a nested panel only when it has children and is neither a Button, a
            // Text, nor an Image with a sprite. TapToPlay and PauseMenu are listed that way.
            if (child.childCount > 0 && Part(child.gameObject) == null && child.GetComponent<Button>() == null) Panel(child, lines, indent + "  ");
            else parts.Add(Parts(child));
        }
        lines[at] = indent + panel.name + ": " + string.Join(" ", parts);
    }

    static IEnumerable<Transform> Children(Transform t)
    {
        return Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeInHierarchy);
    }

    // A text shows its name and words, an image its sprite, a button its name (and "off" when
    // disabled) with all it holds in brackets.
    static string Parts(Transform t)
    {
        Button button = t.GetComponent<Button>();
        // A button's own piece is its name, with " off" when disabled. Empty pieces are dropped,
        // so a disabled Play button holding nothing prints as [Play off].
        string own = button == null ? null : t.name + (button.enabled ? "" : " off");
        string all = string.Join(" ", new[] { own, Part(t.gameObject) }.Concat(Children(t).Select(Parts)).Where(p => !string.IsNullOrEmpty(p)));
        return button == null ? all : "[" + all + "]";
    }

    static string Part(GameObject go)
    {
        Text text = go.GetComponent<Text>();
        // A Text wins over an Image. An Image with no sprite, or neither component, gives null,
        // which Parts drops.
        return text != null ? go.name + " \"" + text.text + "\"" : go.GetComponent<Image>()?.sprite?.name;
    }
}
