/*
 * Checks the game's scripts by driving them by hand. Each test builds the objects a scene would
 * hold, sets saved prefs, the clock or input, calls the scripts' message methods directly or by
 * reflection, and compares texts, active flags, wheel values and stored ints. PlayerPrefs, Time
 * and Input are static and shared by every test, so the constructor resets them before each test
 * and parallel runs are turned off. The tests of scripts that work from OnEnable rely on
 * SetActive(true) sending that message.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The tests play the engine: they build the objects that a scene would hold and send the messages.
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this reset runs before every one;
    /// truck_score.score and the list of created GameObjects are not cleared here.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Time.time = 0;
        Time.deltaTime = 0.02f;
        Time.timeScale = 1;
        Input.axes.Clear();
        Input.buttons.Clear();
        Input.touches = new Touch[0];
    }

    static GameObject Obj(bool active = true)
    {
        var o = new GameObject("o");
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Finds public methods only; a misspelt name gives a null method and the test fails with an
    /// exception, where the example's Send would skip it.
    /// </summary>
    static void Call(object o, string method) => o.GetType().GetMethod(method).Invoke(o, null);

    // Puts the script named on an object with a Text, then starts it: Start, or OnEnable through SetActive.
    static string Show(string script, bool onEnable = false)
    {
        // With onEnable the object starts inactive so that SetActive(true) below sends OnEnable;
        // ", Game" names the assembly that holds the scripts.
        var o = Obj(!onEnable);
        var c = o.AddComponent(Type.GetType(script + ", Game"));
        var txt = Obj().AddComponent<Text>();
        c.GetType().GetField("txt").SetValue(c, txt);
        if (onEnable) o.SetActive(true); else Call(c, "Start");
        return txt.text;
    }

    static MainMenu Menu()
    {
        var m = Obj().AddComponent<MainMenu>();
        (m.MenuPanel, m.LevelSelectPanel, m.load, m.burd) = (Obj(), Obj(false), Obj(false), Obj());
        return m;
    }

    [Fact]
    public void MenuShowsLevelSelectAndReturns()
    {
        var m = Menu();
        m.ShowLevelSelect();
        Assert.Equal((false, true, false), (m.MenuPanel.activeSelf, m.LevelSelectPanel.activeSelf, m.burd.activeSelf));
        m.ReturnToMenu();
        Assert.Equal((true, false, true), (m.MenuPanel.activeSelf, m.LevelSelectPanel.activeSelf, m.burd.activeSelf));
    }

    [Fact]
    public void SelectLevelStoresLevelAndShowsLoad()
    {
        for (int n = 1; n <= 8; n++)
        {
            var m = Menu();
            m.LevelSelectPanel.SetActive(true);
            Call(m, "SelectLevel" + n);
            Assert.Equal((n, false, true), (PlayerPrefs.GetInt("level"), m.LevelSelectPanel.activeSelf, m.load.activeSelf));
        }
    }

    [Fact]
    public void ProPopupShowsUntilClosedAndNeverForPro()
    {
        var p = Obj().AddComponent<PopupPanel>();
        // The popup object starts hidden; Start shows it while "pro" is unset, and hides it even
        // when shown once "pro" is 1.
        p.PopupObject = Obj(false);
        p.Start();
        Assert.True(p.PopupObject.activeSelf);
        p.close();
        Assert.False(p.PopupObject.activeSelf);
        PlayerPrefs.SetInt("pro", 1);
        p.PopupObject.SetActive(true);
        p.Start();
        Assert.False(p.PopupObject.activeSelf);
    }

    [Fact]
    public void AdSlotsFollowTheirKeys()
    {
        var a = Obj().AddComponent<AdVisibility>();
        (a.AdSlot2, a.AdSlot3, a.AdSlot4, a.AdSlot5, a.AdSlot6, a.AdSlot7, a.AdSlot8) =
            (Obj(false), Obj(false), Obj(), Obj(false), Obj(), Obj(), Obj());
        // Slot 2 has key 0 and is shown, slot 3 has no key and is shown too, slot 4 with 1 is
        // hidden, and slots 5 and 6 with 2 keep the state they started in, off and on.
        PlayerPrefs.SetInt("2", 0);
        PlayerPrefs.SetInt("4", 1);
        PlayerPrefs.SetInt("5", 2);
        PlayerPrefs.SetInt("6", 2);
        a.Update();
        Assert.Equal((true, true, false, false, true), (a.AdSlot2.activeSelf, a.AdSlot3.activeSelf, a.AdSlot4.activeSelf, a.AdSlot5.activeSelf, a.AdSlot6.activeSelf));
    }

    [Fact]
    public void HighscoreShowsBestTime()
    {
        for (int n = 1; n <= 8; n++)
        {
            PlayerPrefs.SetInt("high" + n, 20 + n);
            Assert.Equal($"best: {20 + n} seconds", Show("highscore_" + n));
        }
    }

    [Fact]
    public void GameTimerCountsAndStoresWholeSeconds()
    {
        // Start clears the stored 40. Two Updates of 6.35 s make 12.7 s: the text shows 13 while
        // the stored value is 12, the whole seconds.
        PlayerPrefs.SetInt("gametime", 40);
        var t = Obj().AddComponent<GameTimer>();
        t.txt = Obj().AddComponent<Text>();
        t.Start();
        Assert.Equal(0, PlayerPrefs.GetInt("gametime"));
        Time.deltaTime = 6.35f;
        t.Update();
        t.Update();
        Assert.Equal(("13", 12), (t.txt.text, PlayerPrefs.GetInt("gametime")));
    }

    [Fact]
    public void GametimeShowsTimeOnEnable()
    {
        PlayerPrefs.SetInt("gametime", 12);
        Assert.Equal("12 seconds", Show("gametime", true));
    }

    [Fact]
    public void SethighKeepsTheFasterTime()
    {
        // With a best of 20, a run of 15 becomes best; a later 30 does not replace it; an equal 15
        // leaves the key at 15.
        for (int n = 1; n <= 8; n++)
        {
            string key = "high" + n;
            PlayerPrefs.SetInt(key, 20);
            PlayerPrefs.SetInt("gametime", 15);
            Assert.Equal("best: 15 seconds", Show("sethigh_" + n, true));
            PlayerPrefs.SetInt("gametime", 30);
            Assert.Equal("best: 15 seconds", Show("sethigh_" + n, true));
            PlayerPrefs.SetInt("gametime", 15);
            Show("sethigh_" + n, true);
            Assert.Equal(15, PlayerPrefs.GetInt(key));
        }
    }

    [Fact]
    public void SethighTakesFirstTimeAsBest()
    {
        // No high key exists after the reset, so the first time becomes the best for each level.
        PlayerPrefs.SetInt("gametime", 12);
        for (int n = 1; n <= 8; n++)
        {
            Assert.Equal("best: 12 seconds", Show("sethigh_" + n, true));
            Assert.Equal(12, PlayerPrefs.GetInt("high" + n));
        }
    }

    static readonly string[] Pedals = { "GasPedal", "BrakePedal", "LeftPedal", "RightPedal" };

    // A truck as a scene holds it: pedals side by side, 100 pixels each, and four wheels and tires.
    static CarControlJS Truck(bool mobile)
    {
        // Pedals at x = 0, 100, 200 and 300: a touch at x = 50 hits GasPedal, 150 BrakePedal, 250
        // LeftPedal, 350 RightPedal; Contains leaves out the right edge, so x = 100 would be the
        // brake.
        for (int i = 0; i < 4; i++)
            new GameObject(Pedals[i]).AddComponent<GUITexture>().pixelInset = new Rect(100 * i, 0, 100, 100);
        var car = new GameObject("truck").AddComponent<CarControlJS>();
        for (int i = 0; i < 4; i++)
            (car.wheels[i], car.tires[i]) = (Obj().AddComponent<WheelCollider>(), Obj());
        car.GearRatio = new float[] { 20, 40, 1000 };
        car.mobileInput = mobile;
        car.Start();
        return car;
    }

    static GUITexture[] PedalsOf(CarControlJS car) => new[] { car.gasPedal, car.brakePedal, car.leftPedal, car.rightPedal };

    static void Touch(TouchPhase phase, float x) =>
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, 50) } };

    [Fact]
    public void KeyboardDrivesSteersAndBrakes()
    {
        var car = Truck(false);
        // Half throttle gives 500 on each wheel, half the 1000 that the gas pedal gives below;
        // Jump sets a 500 brake torque, and full right steers only wheels 0 and 1, by 25 degrees.
        Input.axes["Vertical"] = 0.5f;
        Input.axes["Horizontal"] = 1;
        Input.buttons.Add("Jump");
        car.FixedUpdate();
        Assert.All(car.wheels, w => Assert.Equal((500f, 500f), (w.motorTorque, w.brakeTorque)));
        Assert.Equal(new[] { 25f, 25f, 0f, 0f }, Array.ConvertAll(car.wheels, w => w.steerAngle));
        Input.buttons.Clear();
        car.FixedUpdate();
        Assert.All(car.wheels, w => Assert.Equal(0f, w.brakeTorque));
    }

    [Fact]
    public void TouchPedalsDriveAndShowOnlyOnMobile()
    {
        var car = Truck(true);
        // Hiding the pedals first shows that a mobile FixedUpdate switches them back on; a
        // keyboard car's GUIButtonControl hides them at the end.
        Array.ForEach(PedalsOf(car), p => p.gameObject.SetActive(false));
        Touch(TouchPhase.Stationary, 50);
        car.FixedUpdate();
        Assert.All(PedalsOf(car), p => Assert.True(p.gameObject.activeSelf));
        Assert.All(car.wheels, w => Assert.Equal(1000f, w.motorTorque));
        Touch(TouchPhase.Stationary, 150);
        car.FixedUpdate();
        // The brake pedal drives backwards through motor torque, -1000, not through brake torque.
        Assert.All(car.wheels, w => Assert.Equal(-1000f, w.motorTorque));
        Touch(TouchPhase.Stationary, 250);
        car.FixedUpdate();
        Assert.Equal((-25f, -25f), (car.wheels[0].steerAngle, car.wheels[1].steerAngle));
        Touch(TouchPhase.Ended, 250);
        car.FixedUpdate();
        // An Ended touch counts as no input, so torque and steering fall back to 0.
        Assert.Equal((0f, 0f), (car.wheels[0].motorTorque, car.wheels[0].steerAngle));
        car = Truck(false);
        car.GUIButtonControl();
        Assert.All(PedalsOf(car), p => Assert.False(p.gameObject.activeSelf));
    }

    [Fact]
    public void EnginePitchFollowsTheGearBand()
    {
        var car = Truck(false);
        car.GearRatio = new float[] { 20, 40 };
        var body = car.GetComponent<Rigidbody>();
        // Velocities are set as mph divided by 2.2369363. The expected pitches fit (speed − lower
        // bound) / (band width) + 0.8: 0 gives 0.8 and 30 mph in the 20–40 band gives 10 / 20 +
        // 0.8 = 1.3.
        car.EngineSound();
        Assert.Equal(0.8f, car.GetComponent<AudioSource>().pitch, 3);
        body.velocity = new Vector3(0, 0, 30 / 2.2369363f);
        car.CalculateAndCapSpeed();
        car.EngineSound();
        Assert.Equal(1.3f, car.GetComponent<AudioSource>().pitch, 3);
        // Past the last bound the top band goes on: (50-20)/20+0.8.
        body.velocity = new Vector3(0, 0, 50 / 2.2369363f);
        car.CalculateAndCapSpeed();
        car.EngineSound();
        Assert.Equal(2.3f, car.GetComponent<AudioSource>().pitch, 3);
        // With no bands, a FixedUpdate leaves the pitch where it was.
        car.GearRatio = new float[0];
        car.FixedUpdate();
        Assert.Equal(2.3f, car.GetComponent<AudioSource>().pitch, 3);
    }

    [Fact]
    public void SpeedIsCappedForwardAndInReverse()
    {
        var car = Truck(false);
        var body = car.GetComponent<Rigidbody>();
        // Each call scales an over-limit speed by 0.99: 70 becomes 69.3 and −30 becomes −29.7,
        // while 10 is within the limits and stays.
        foreach (var (z, after) in new[] { (70f, 69.3f), (10f, 10f), (-30f, -29.7f) })
        {
            body.velocity = new Vector3(0, 0, z);
            car.CalculateAndCapSpeed();
            Assert.Equal(after, body.velocity.z, 3);
        }
    }

    [Fact]
    public void TiresFollowTheirWheels()
    {
        var car = Truck(false);
        for (int i = 0; i < 4; i++)
            (car.wheels[i].transform.position, car.wheels[i].transform.rotation) = (new Vector3(i, 1, 2), new Quaternion(0, 1, 0, 0));
        car.AllignWheels();
        for (int i = 0; i < 4; i++)
            Assert.Equal((new Vector3(i, 1, 2), new Quaternion(0, 1, 0, 0)), (car.tires[i].transform.position, car.tires[i].transform.rotation));
    }

    [Fact]
    public void FpsShowsMeanRateOrDisablesItself()
    {
        var f = Obj().AddComponent<fps>();
        var text = f.gameObject.AddComponent<GUIText>();
        // After one 0.2 s frame there is no text yet; after a 0.5 s frame it shows the mean of the
        // per-frame rates, (5 + 2) / 2 = 3.50, not 2 frames / 0.7 s.
        f.Start();
        Time.deltaTime = 0.2f;
        f.Update();
        Assert.Null(text.text);
        Time.deltaTime = 0.5f;
        f.Update();
        Assert.Equal("3.50", text.text);
        // With no GUIText on its object, Start turns the script off.
        f = Obj().AddComponent<fps>();
        f.Start();
        Assert.False(f.enabled);
    }

    [Fact]
    public void ScrollUVOffsetsByTime()
    {
        var s = Obj().AddComponent<ScrollUV>();
        s.gameObject.AddComponent<Renderer>();
        // Time.time 10 gives 10 × 0.25 = 2.5 on y; the x of 5 matches an X speed of 0.5 left at
        // its default.
        s.scrollSpeed_Y = 0.25f;
        Time.time = 10;
        s.Update();
        Assert.Equal(new Vector2(5, 2.5f), s.GetComponent<Renderer>().material.mainTextureOffset);
    }

    [Fact]
    public void BoardIndexWrapsAndIsStored()
    {
        // The stored 5 becomes the static score; values outside 1..8 wrap, 0 ending at 8 and 9 at
        // 1, and the stored key follows.
        PlayerPrefs.SetInt("board", 5);
        var t = Obj().AddComponent<truck_score>();
        t.Start();
        t.Update();
        Assert.Equal((5, 5), (truck_score.score, PlayerPrefs.GetInt("board")));
        truck_score.score = 0;
        t.Update();
        t.Update();
        Assert.Equal((8, 8), (truck_score.score, PlayerPrefs.GetInt("board")));
        truck_score.score = 9;
        t.Update();
        Assert.Equal(1, truck_score.score);
    }
}
