// The start: a console host that does Unity's part for the game on the stand-in engine in stubs/.
// It builds each scene's objects when the scene loads, in scene order, and turns typed commands
// into the button clicks, drags and contacts that Unity would deliver.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using CompleteProject;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Host
{
    /// <summary>
    /// The length of each simulated frame, one sixtieth of a second; "wait" turns seconds into a
    /// count of these, so "wait 0.5" runs 0.5 / (1/60) = 30 frames.
    /// </summary>
    public const float FrameLength = 1f / 60f;
    /// <summary>
    /// Set by Start before the splash loads. Build copies it into MySceneManager, and BuildHole
    /// uses it to pick the scoreboard controller.
    /// </summary>
    static int gameMode;

    /// <summary>The argument is the game mode: classic (the default) or timed.</summary>
    public static void Main(string[] args)
    {
        // Only an argument of exactly "timed" gives mode 2; anything else, or no argument, gives
        // classic mode 1.
        Start(args.Length > 0 && args[0] == "timed" ? 2 : 1);
        string line;
        while ((line = Console.ReadLine()) != null) Execute(line);
    }

    public static void Start(int mode)
    {
        gameMode = mode;
        // The handler is assigned rather than added, so it replaces any earlier one, and every
        // loaded scene, the splash included, is built through Build.
        SceneManager.sceneLoaded = (scene, loadMode) => Build(scene.name);
        SceneManager.LoadScene("splash");
        // Frames are run before any command is read, so the splash's managers exist when the first
        // line arrives.
        Settle();
    }

    /// <summary>Runs frames until a loaded scene has started.</summary>
    static void Settle()
    {
        while (Engine.Frame(FrameLength)) { }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same on every machine, whatever its decimal
    /// separator.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>Runs one command; an error is printed and the host goes on.</summary>
    public static void Execute(string line)
    {
        // Runs of spaces give no empty words, so a blank or all-space line does nothing.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            // A command with too few words throws when it indexes past the end; the catch below
            // prints that as an error and the host reads on.
            switch (w[0])
            {
                case "scene": SceneManager.LoadScene(w[1]); break;
                // The fourth word is optional; without it only methods that take no parameter can
                // match.
                case "click": Click(w[1], w[2], w.Length > 3 ? w[3] : null); break;
                case "drag": Drag(Number(w[1]), Number(w[2]), Number(w[3]), Number(w[4])); break;
                case "hit": Hit(w[1], Number(w[2])); break;
                // Seconds are rounded to whole frames, so a value under half a frame, or a
                // negative one, runs none.
                case "wait": for (int i = (int)Math.Round(Number(w[1]) / FrameLength); i > 0; i--) Engine.Frame(FrameLength); break;
                case "show": Show(); break;
                // An unknown command is reported, but Settle still runs after it.
                default: Console.WriteLine("error: unknown command " + w[0]); break;
            }
            // Settle runs after every command that succeeds, so a scene load the command caused,
            // directly or through a script, is taken up before the next line.
            Settle();
        }
        catch (Exception e)
        {
            // Methods called by reflection in Click wrap their exceptions in
            // TargetInvocationException; unwrapping it prints the game's own message instead. On
            // any error, Settle is skipped for that line.
            Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
    }

    /// <summary>What a button's OnClick does: calls the public method on the object's component that has it.</summary>
    static void Click(string path, string method, string arg)
    {
        // A button holds its target, so a hidden object can still be shown.
        GameObject go = UnityEngine.Object.FindObjectsOfType<Transform>(true).FirstOrDefault(t => t.gameObject.path == path)?.gameObject
            ?? GameObject.Find(path) ?? throw new ArgumentException("no object " + path);
        // Components are tried in the order the object returns them. The first one with a matching
        // public method is the only one called.
        foreach (Component c in go.GetComponents<Component>())
        {
            // Matching is by name and parameter count only, so with an argument, the first
            // one-parameter method of that name is taken whatever its parameter type.
            MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            // An int parameter gets the parsed number, and a word that is not a number throws
            // FormatException. Every other parameter type is given the string itself, which Invoke
            // rejects unless the parameter accepts a string.
            object[] args = arg == null ? null : new object[] { m.GetParameters()[0].ParameterType == typeof(int) ? int.Parse(arg) : arg };
            object result = m.Invoke(c, args);
            // A method that returns IEnumerator is a coroutine, so it is started on the component,
            // as Unity would, instead of being left unrun. Other non-void results are printed, for
            // example True for a bool.
            if (result is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
            else if (m.ReturnType != typeof(void)) Console.WriteLine(result);
            return;
        }
        // Reached only when no component on the object has a match.
        throw new ArgumentException("no method " + method + " on " + path);
    }

    /// <summary>Presses at the first point, moves to the second over a few frames, and lets go there.</summary>
    static void Drag(float x1, float y1, float x2, float y2)
    {
        Input.mouseHeld = true;
        // Five positions, with i from 0 to 4: the first point, three between, and the second
        // point. "drag 0 0 100 0" gives x values of 0, 25, 50, 75 and 100, one frame each, with
        // the button held throughout.
        for (int i = 0; i <= 4; i++)
        {
            Input.mousePosition = new Vector3(x1 + (x2 - x1) * i / 4, y1 + (y2 - y1) * i / 4, 0f);
            Engine.Frame(FrameLength);
        }
        // The aim line is read while the button is still held, and its two ends and its material's
        // name are printed. If there is no "line" object, nothing is printed.
        LineRenderer line = GameObject.Find("line")?.GetComponent<LineRenderer>();
        if (line != null) Console.WriteLine("Aim " + line.GetPosition(0) + " to " + line.GetPosition(1) + ", " + line.material.name);
        // Letting go takes one more frame, so the release is seen in a frame of its own.
        Input.mouseHeld = false;
        Engine.Frame(FrameLength);
    }

    /// <summary>The ball touches the named object: both are told, contact at the ball, normal up.</summary>
    static void Hit(string name, float speed)
    {
        GameObject ball = GameObject.Find("Player") ?? throw new ArgumentException("no ball");
        GameObject other = GameObject.Find(name) ?? throw new ArgumentException("no object " + name);
        // Both sides share one contact at the ball's position with an upward normal. Their
        // relative velocities are opposite: "hit Target 5" gives the ball (0, 5) and the target
        // (0, -5).
        ContactPoint2D contact = new ContactPoint2D(ball.transform.position, Vector2.up);
        // The ball is told before the other object.
        ball.SendMessage("OnCollisionEnter2D", new Collision2D(other, new Vector2(0f, speed), contact));
        other.SendMessage("OnCollisionEnter2D", new Collision2D(ball, new Vector2(0f, -speed), contact));
    }

    /// <summary>
    /// Prints each visible text and image with its colour and, when not full size, its scale,
    /// then the ball, the camera with its background, the gradient and the blur.
    /// </summary>
    static void Show()
    {
        foreach (Graphic g in UnityEngine.Object.FindObjectsOfType<Graphic>())
        {
            Vector2 scale = Scale(g);
            // A graphic scaled to zero on either axis counts as unseen and is skipped, as CoursesB
            // and RestartB are when a hole is built.
            if (scale.x == 0f || scale.y == 0f) continue;
            // The scale's printed form is compared, so any scale that prints as (1.00, 1.00)
            // counts as full size and adds nothing.
            string size = scale.ToString() == "(1.00, 1.00)" ? "" : " scale " + scale;
            // Texts add their text after the path; other graphics print only the path and colour.
            Console.WriteLine(g.gameObject.path + ":" + (g is Text t ? " " + t.text : "") + " #" + g.color + size);
        }
        GameObject ball = GameObject.Find("Player");
        Camera cam = UnityEngine.Object.FindObjectOfType<Camera>();
        // Only BuildHole makes a camera, so this line appears in hole scenes. It also expects the
        // Gradient-tagged sprite and the camera's BlurOptimized that BuildHole adds; if either is
        // absent, the error surfaces through Execute's catch.
        if (cam != null)
            Console.WriteLine("Ball " + (ball != null ? ball.transform.position.ToString() : "gone") + ", camera " + cam.transform.position + " #" + cam.backgroundColor
                + ", gradient #" + GameObject.FindGameObjectWithTag("Gradient").GetComponent<SpriteRenderer>().color
                + ", blur " + (cam.GetComponent<BlurOptimized>().enabled ? "on" : "off"));
    }

    /// <summary>A graphic's scale with its parents'; it is not seen while scaled to nothing.</summary>
    static Vector2 Scale(Graphic g)
    {
        Vector2 scale = new Vector2(1f, 1f);
        // Local scales are multiplied from the graphic up to the root: a child at 0.5 under a
        // parent at 2 gives 1, and anything under a zero-scaled parent gives 0.
        for (Transform tr = g.transform; tr != null; tr = tr.parent)
            scale = new Vector2(scale.x * tr.localScale.x, scale.y * tr.localScale.y);
        return scale;
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        // With no parent, the object stays at the root.
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        Text t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>Builds the scene's objects, in the order their scripts look each other up.</summary>
    static void Build(string scene)
    {
        // The splash builds the managers shared by later scenes. GPGManager is added before
        // UnlockManager on the same object, because UnlockManager's Awake fetches GPGManager from
        // its own object.
        if (scene == "splash")
        {
            Make("MySceneManager").AddComponent<MySceneManager>().gameMode = gameMode;
            Make("SoundManager").AddComponent<SoundManager>();
            Make("GradientManager").AddComponent<GradientManager>();
            GameObject gpg = Make("GPGManager");
            gpg.AddComponent<GPGManager>();
            gpg.AddComponent<UnlockManager>();
            Label("RestartText", null, "");
            Make("RestartManager").AddComponent<RestartManager>();
            return;
        }
        // Accepted names are those starting "0-" or a digit 1-9, a dash and a digit 1-9, such as
        // "3-7"; "3-10" is refused. A refused scene has still loaded, but nothing is built in it.
        if (!scene.StartsWith("0-") && !Regex.IsMatch(scene, "^[1-9]-[1-9]$"))
        {
            Console.WriteLine("error: no scene " + scene);
            return;
        }
        // Every accepted scene gets a Canvas carrying LevelGUIController.
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<LevelGUIController>();
        if (scene == "0-menu")
        {
            Make("qIcon", Make("QuitButton", canvas)).AddComponent<Image>();
            // QuitButton is found by its path, so QuitController is added only once the button and
            // its qIcon child exist.
            GameObject.Find("Canvas/QuitButton").AddComponent<QuitController>();
            Label("resetText", canvas, "reset data");
            Label("YesReset", canvas, "yes");
            Label("NoReset", canvas, "no");
            // ResetButtonController is added last, after the three reset texts it sits beside.
            Label("Reset", canvas, "reset").gameObject.AddComponent<ResetButtonController>();
        }
        else if (scene == "0-courses")
        {
            Make("CourseController").AddComponent<CourseController>();
        }
        else if (scene == "0-adverts")
        {
            // Here RestartText sits under RestartButton, whereas the splash has it at the root and
            // holes have it directly under the Canvas.
            Label("RestartText", Make("RestartButton", canvas), "");
            Make("BigRestart", canvas).AddComponent<Image>();
            Label("AdMsg", canvas, "");
        }
        else
        {
            // Holes return before the RestartSetter below, since BuildHole puts its own
            // RestartSetter on GameManager.
            BuildHole(canvas);
            return;
        }
        Make("RestartSetter").AddComponent<RestartSetter>();
        // The adverts scene gets a Purchaser too, added after its RestartSetter.
        if (scene == "0-adverts") Make("Purchaser").AddComponent<Purchaser>();
    }

    static void BuildHole(GameObject canvas)
    {
        GameObject cam = Make("Main Camera");
        // The tag lets tag lookups of the main camera find it.
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0f, 0f, -10f);
        cam.AddComponent<Camera>();
        cam.AddComponent<BlurOptimized>();
        cam.AddComponent<PerlinShake>();
        GameObject gradient = Make("Gradient");
        // Show finds the gradient by this tag.
        gradient.tag = "Gradient";
        gradient.AddComponent<SpriteRenderer>();

        Label("ParUI", canvas, "");
        Label("ShotsUI", canvas, "");
        // TimerUI must exist before TimeManager is added further down, because TimeManager's Awake
        // looks up "Canvas/TimerUI".
        Label("TimerUI", canvas, "");
        GameObject result = Label("ResultUI", canvas, "").gameObject;
        result.AddComponent<Shadow>();
        result.AddComponent<ResultController>();
        GameObject pause = Make("PauseButton", canvas);
        pause.AddComponent<Image>();
        Make("pIcon", pause).AddComponent<Image>();
        Label("RestartText", canvas, "");
        Make("Icon", canvas).AddComponent<Image>().gameObject.AddComponent<IconColor>();

        GameObject board = Make("Scoreboard", canvas);
        // The scoreboard starts far below, at y -2000. ScoreboardManager records this position in
        // its Start, and HideScoreboard moves the board back to it.
        board.transform.position = new Vector3(0f, -2000f, 0f);
        board.AddComponent<GameGUIController>();
        Label("LiveScore", board, "");
        Label("NextB", board, "next");
        // CoursesB, like RestartB below, starts scaled to zero, so Show leaves both out until they
        // are scaled up.
        Label("CoursesB", board, "courses").transform.localScale = Vector3.zero;
        Text replay = Label("RestartB", board, "replay");
        replay.transform.localScale = Vector3.zero;
        replay.gameObject.AddComponent<RestartScene>();
        Label("PlaysNum", board, "");
        // ScoreboardController's Awake finds LiveScore, NextB, CoursesB, RestartB and PlaysNum
        // among the board's children, so it is added only after all five exist. Mode 1 gets the
        // classic controller; any other mode gets the timed subclass.
        board.AddComponent(gameMode == 1 ? typeof(ScoreboardController) : typeof(ScoreboardTimedController));
        GameObject tip = Label("Tip", canvas, "drag back and let go to shoot").gameObject;
        tip.AddComponent<TipManager>();
        tip.AddComponent<EnableObject>();

        GameObject game = Make("GameManager");
        game.AddComponent<LevelManager>();
        game.AddComponent<ScoreManager>();
        game.AddComponent<ThemeManager>();
        game.AddComponent<TimeManager>();
        game.AddComponent<ScoreboardManager>();
        game.AddComponent<RestartSetter>();
        pause.AddComponent<PauseController>();

        GameObject ball = Make("Player");
        // LevelManager's Start records this position as the point RespawnPlayer returns the ball
        // to.
        ball.transform.position = new Vector3(-1.5f, -3f, 0f);
        ball.AddComponent<SpriteRenderer>();
        ball.AddComponent<TrailRenderer>();
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<CircleCollider2D>();
        PlayerController pc = ball.AddComponent<PlayerController>();
        // The two materials are named, so the aim line printed by Drag shows which one is in use.
        pc.targetMaterial = new Material { name = "ready" };
        pc.fadedMaterial = new Material { name = "faded" };

        // The target stands level with the ball, 3 units to its right. Hit finds it, the ground
        // and the spikes by name; the ground and spikes are bare objects with only a position.
        Make("Target").AddComponent<HitTarget>().transform.position = new Vector3(1.5f, -3f, 0f);
        Make("ground").transform.position = new Vector3(0f, -4.5f, 0f);
        Make("spikes").transform.position = new Vector3(0f, 4f, 0f);
    }
}
