// Plays the engine's part: builds in code the objects that the game's scenes would hold, with the
// real scripts on them, sends their messages frame by frame and feeds the input a player would
// give. The engine's physics is not rebuilt: each step adds forward speed in proportion to the
// wheels' motor torque.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Example
{
    const string Usage = "usage: dotnet run --project example -- LEVEL SECONDS... [touch]";
    /// <summary>
    /// One simulated frame lasts 0.02 s, 50 to a second: Main sets it as Time.deltaTime and Play
    /// both advances Time.time by it and divides each duration by it.
    /// </summary>
    const float Step = 0.02f;
    // Forward speed gained per second, in m/s, for each newton-metre of motor torque.
    const float SpeedPerTorque = 0.001f;
    /// <summary>
    /// The same names in the same order as the tests' pedals; Play lays them out left to right.
    /// </summary>
    static readonly string[] PedalNames = { "GasPedal", "BrakePedal", "LeftPedal", "RightPedal" };

    /// <summary>
    /// For "3 10 20 touch", touch is true, rest is {"3", "10", "20"}, level is 3 and runs of 10 and
    /// 20 s follow; with no arguments level 1 plays for 10 s. Bad input prints Usage and returns 2.
    /// </summary>
    static int Main(string[] args)
    {
        bool touch = args.Length > 0 && args[^1] == "touch";
        string[] rest = touch ? args[..^1] : args;
        int level = 1;
        float[] seconds = { 10 };
        if (args.Length > 0)
        {
            // A duration that is not a number, or is infinite, turns into NaN so that the check
            // below rejects it.
            seconds = rest.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) && float.IsFinite(v) ? v : float.NaN).ToArray();
            // The level must lie in 1..8, one per highscore_n script; "touch" alone leaves rest
            // empty and fails here too.
            if (rest.Length < 2 || !int.TryParse(rest[0], out level) || level < 1 || level > 8 || seconds.Any(float.IsNaN))
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
        }
        Time.deltaTime = Step;

        Text[] best;
        MainMenu menu = BuildMenu(out best);
        var popup = new GameObject("Popup").AddComponent<PopupPanel>();
        popup.PopupObject = popup.gameObject;
        var ads = new GameObject("Ads").AddComponent<AdVisibility>();
        // Range(2, 7) yields 2 through 8, so the slots are AdSlot2 to AdSlot8 in field order.
        GameObject[] slots = Enumerable.Range(2, 7).Select(n => new GameObject("AdSlot" + n)).ToArray();
        (ads.AdSlot2, ads.AdSlot3, ads.AdSlot4, ads.AdSlot5, ads.AdSlot6, ads.AdSlot7, ads.AdSlot8) =
            (slots[0], slots[1], slots[2], slots[3], slots[4], slots[5], slots[6]);
        popup.Start();
        ads.Update();
        Console.WriteLine("main menu: popup shows: " + popup.PopupObject.activeSelf);
        Console.WriteLine("ad slots shown: " + string.Join(", ", slots.Select(s => s.name + " " + s.activeSelf)));
        for (int n = 1; n <= 8; n++)
            Console.WriteLine($"level {n}: {best[n - 1].text}");
        popup.close();
        menu.ShowLevelSelect();
        // Builds the method name from the level, e.g. SelectLevel3, which stores the level under
        // "level" and shows load.
        Send(menu, "SelectLevel" + level);
        Console.WriteLine($"selected level {PlayerPrefs.GetInt("level")}, load shows: {menu.load.activeSelf}");

        // PlayerPrefs stay in memory for the whole process, so a best time left by one run is the
        // one the next run must beat.
        foreach (float s in seconds)
            Play(level, s, touch);

        // A fresh menu runs each highscore_n Start again, so its text shows the best left by the
        // runs.
        BuildMenu(out best);
        Console.WriteLine($"back at the main menu, level {level}: {best[level - 1].text}");
        return 0;
    }

    static MainMenu BuildMenu(out Text[] best)
    {
        var menu = new GameObject("Canvas").AddComponent<MainMenu>();
        menu.MenuPanel = new GameObject("MenuPanel");
        menu.LevelSelectPanel = new GameObject("LevelSelectPanel");
        menu.LevelSelectPanel.SetActive(false);
        menu.load = new GameObject("load");
        menu.load.SetActive(false);
        menu.burd = new GameObject("burd");
        best = new Text[8];
        for (int n = 1; n <= 8; n++)
        {
            best[n - 1] = new GameObject("Level" + n).AddComponent<Text>();
            Send(Script(best[n - 1].gameObject, "highscore_" + n, best[n - 1]), "Start");
        }
        return menu;
    }

    static void Play(int level, float seconds, bool touch)
    {
        Console.WriteLine($"level {level}, full throttle for {seconds} s" + (touch ? " on the gas pedal" : ""));
        for (int i = 0; i < 4; i++)
            new GameObject(PedalNames[i]).AddComponent<GUITexture>().pixelInset = new Rect(20 + 120 * i, 20, 100, 100);
        var car = new GameObject("truck").AddComponent<CarControlJS>();
        for (int i = 0; i < 4; i++)
        {
            car.wheels[i] = new GameObject("Wheel" + i).AddComponent<WheelCollider>();
            // Wheels 0 and 1 sit at z = 1.5, the front; 0 and 2 on the left, at x = -1.
            car.wheels[i].transform.position = new Vector3(i % 2 == 0 ? -1 : 1, 0, i < 2 ? 1.5f : -1.5f);
            car.tires[i] = new GameObject("Tire" + i);
        }
        car.maxSpeed = 60;
        car.GearRatio = new float[] { 15, 30, 45, 70 };
        car.mobileInput = touch;
        var timer = new GameObject("Timer").AddComponent<GameTimer>();
        timer.txt = new GameObject("TimerText").AddComponent<Text>();
        var counter = new GameObject("FPS").AddComponent<fps>();
        GUIText rate = counter.gameObject.AddComponent<GUIText>();
        var road = new GameObject("Road").AddComponent<ScrollUV>();
        road.gameObject.AddComponent<Renderer>();
        var board = new GameObject("Board").AddComponent<truck_score>();
        var end = new GameObject("EndPanel");
        end.SetActive(false);
        var time = end.AddComponent<gametime>();
        time.txt = new GameObject("TimeText").AddComponent<Text>();
        Text bestText = new GameObject("BestText").AddComponent<Text>();
        // The end panel starts inactive, so gametime and the level's sethigh script act only when
        // it is switched on after the drive.
        Script(end, "sethigh_" + level, bestText);

        // Only these get Start and Update; the end panel's scripts work from OnEnable instead.
        MonoBehaviour[] scene = { car, timer, counter, road, board };
        foreach (MonoBehaviour b in scene)
            Send(b, "Start");
        Rigidbody body = car.GetComponent<Rigidbody>();
        // Rounds rather than truncates, so float error in the quotient cannot drop a frame.
        int frames = (int)Math.Round(seconds / Step);
        // The player holds the same input all through the run.
        if (touch)
            Input.touches = new[] { new Touch { phase = TouchPhase.Stationary, position = new Vector2(70, 70) } };
        else
            Input.axes["Vertical"] = 1;
        for (int frame = 1; frame <= frames; frame++)
        {
            Time.time += Step;
            car.FixedUpdate();
            float torque = car.wheels.Sum(w => w.motorTorque);
            // Stands in for physics: four wheels at 1000 N·m each would add 4000 × 0.001 × 0.02 =
            // 0.08 m/s a frame, 4 m/s a second.
            body.velocity = new Vector3(body.velocity.x, body.velocity.y, body.velocity.z + torque * SpeedPerTorque * Step);
            // A script that has turned itself off gets no more Update, as in the engine.
            foreach (MonoBehaviour b in scene.Where(b => b.enabled))
                Send(b, "Update");
            // Every 50 frames is once a simulated second; 2.2369363 turns m/s into mph.
            if (frame % 50 == 0)
                Console.WriteLine($"  timer {timer.txt.text,3}  {body.velocity.magnitude * 2.2369363f,5:F1} mph  pitch {car.GetComponent<AudioSource>().pitch:F2}  front torque {car.wheels[0].motorTorque}");
        }

        end.SetActive(true);
        Vector2 offset = road.GetComponent<Renderer>().material.mainTextureOffset;
        Console.WriteLine($"level's end: {time.txt.text}, {bestText.text}");
        Console.WriteLine($"  fps {rate.text}, road offset ({offset.x:F2}, {offset.y:F2}), board {truck_score.score}");
    }

    // Puts a script that the example knows by name on an object, with its Text, as a scene would.
    static Component Script(GameObject o, string name, Text txt)
    {
        // The type is looked up by name in the assembly that holds MainMenu and must have a public
        // field txt.
        Component c = o.AddComponent(typeof(MainMenu).Assembly.GetType(name));
        c.GetType().GetField("txt").SetValue(c, txt);
        return c;
    }

    // Sends a message as the engine does: only to a script that has that method.
    static void Send(Component c, string message) => c.GetType().GetMethod(message, Type.EmptyTypes)?.Invoke(c, null);
}
