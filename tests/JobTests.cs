/*
 * Builds the same car and finish objects as the example, drives the scripts through SendMessage
 * and checks what they leave in PlayerPrefs, score.dh, Time.timeScale and the GUI record. xUnit
 * makes a new instance for each test, so the constructor resets all that static state before each
 * one. Parallel runs are turned off because the tests share that state.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// The loader is cleared before LoadLevel(0) so that a loader left by an earlier test is not
    /// called; LoadLevel also sets loadedLevelName back to null.
    /// </summary>
    public JobTests()
    {
        Application.levelLoader = null;
        Application.LoadLevel(0);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1.0F;
        GUI.drawn.Clear();
        GUI.click = null;
        score.dh = 0;
    }

    private static Collider Thing(string name) => new GameObject(name).AddComponent<Collider>();

    private static GameObject Finish(int level)
    {
        var finish = new GameObject("finish");
        finish.AddComponent<Collider>();
        finish.AddComponent<score>();
        // If the assembly has no unlocker for that level, GetType gives null and AddComponent
        // throws.
        finish.AddComponent(Type.GetType($"Level{level}_Unlocker, Program"));
        return finish;
    }

    private static readonly Type[] Controls = { typeof(Direksiyon), typeof(gazled), typeof(frenled), typeof(elfrenled) };

    private static gameover Car()
    {
        var car = new GameObject("Player");
        car.AddComponent<Collider>();
        var over = car.AddComponent<gameover>();
        over.Kapa = new GameObject("Kapa");
        over.Kapa2 = new GameObject("Kapa2");
        over.finishses = new GameObject("finishses");
        over.RestartTexture = new Texture2D { name = "Restart" };
        over.ExitTexture = new Texture2D { name = "Menu" };
        foreach (var control in Controls)
        {
            car.AddComponent(control);
        }

        car.AddComponent<CarControl>();
        car.SendMessage("Start");
        return over;
    }

    private static void GuiPass(gameover over, (float, float)? click)
    {
        GUI.drawn.Clear();
        GUI.click = click;
        over.gameObject.SendMessage("OnGUI");
        GUI.click = null;
    }

    /// <summary>
    /// Level 23 counts Polcar, not Player, and has its own test.
    /// </summary>
    public static TheoryData<int> Levels => new TheoryData<int>(Enumerable.Range(1, 25).Where(level => level != 23));

    [Theory, MemberData(nameof(Levels))]
    public void PlayerFinishingALevelUnlocksItAndSavesThePaidScore(int level)
    {
        var finish = Finish(level);
        // An object named Polcar must leave nothing saved and nothing paid.
        finish.SendMessage("OnTriggerEnter", Thing("Polcar"));
        Assert.False(PlayerPrefs.HasKey($"SavedLevel{level}") || PlayerPrefs.HasKey("Score"));
        Assert.Equal(0, score.dh);

        finish.SendMessage("OnTriggerEnter", Thing("Player"));
        // Each level saves its own number, and Score holds dh, 0 + 100 = 100.
        Assert.Equal(level, PlayerPrefs.GetInt($"SavedLevel{level}"));
        Assert.Equal(100, score.dh);
        Assert.Equal(100, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void Level23CountsOnlyPolcarAndPaysOnEachEntry()
    {
        var finish = Finish(23);
        finish.SendMessage("OnTriggerEnter", Thing("Player"));
        Assert.False(PlayerPrefs.HasKey("SavedLevel23") || PlayerPrefs.HasKey("Score"));

        finish.SendMessage("OnTriggerEnter", Thing("Polcar"));
        // Two Polcar entries pay twice: 2 × 100 = 200 in Score.
        finish.SendMessage("OnTriggerEnter", Thing("Polcar"));
        Assert.Equal(23, PlayerPrefs.GetInt("SavedLevel23"));
        Assert.Equal(200, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void TouchingGameoverStopsTheCarAndTime()
    {
        var over = Car();
        var car = (CarControl)over.GetComponent(typeof(CarControl));
        Assert.False(over.finishses.activeSelf);

        // Touching an object named finish leaves Kapa and Kapa2 active, finishses hidden, every
        // control on, the inputs at 0 and time running.
        over.gameObject.SendMessage("OnTriggerEnter", Thing("finish"));
        Assert.True(over.Kapa.activeSelf && over.Kapa2.activeSelf && !over.finishses.activeSelf);
        Assert.All(Controls, control => Assert.True(((Behaviour)over.GetComponent(control)).enabled));
        Assert.Equal((0, 0F, 0F, 0F, 0F), (car.gearInput, car.motorInput, car.brakeInput, car.handbrakeInput, car.steerInput));
        Assert.Equal(1.0F, Time.timeScale);

        car.gearInput = 3;
        car.motorInput = 0.5F;
        over.gameObject.SendMessage("OnTriggerEnter", Thing("gameover"));
        Assert.False(over.Kapa.activeSelf || over.Kapa2.activeSelf);
        Assert.True(over.finishses.activeSelf);
        Assert.All(Controls, control => Assert.False(((Behaviour)over.GetComponent(control)).enabled));
        // After gameover, gear, motor and steer are 0, brake and handbrake are 1, and the time
        // scale is 0.
        Assert.Equal((0, 0F, 1F, 1F, 0F), (car.gearInput, car.motorInput, car.brakeInput, car.handbrakeInput, car.steerInput));
        Assert.Equal(0.0F, Time.timeScale);
    }

    [Fact]
    public void GameOverScreenDrawsItsButtonsAndTheyLoadLevels()
    {
        var over = Car();
        Application.LoadLevel(7);
        object asked = null;
        // Records the name after a load by name, else the index.
        Application.levelLoader = () => asked = Application.loadedLevelName ?? (object)Application.loadedLevel;

        // Before game over no pass draws anything, even with a click on the Restart spot.
        GuiPass(over, (1180, 570));
        Assert.Empty(GUI.drawn);

        over.gameObject.SendMessage("OnTriggerEnter", Thing("gameover"));
        GuiPass(over, null);
        // Restart spans x 1130 to 1250 and y 520 to 640, so a click at (1180, 570) hits it; Menu
        // spans x 984 to 1104, so (1000, 530) hits that.
        Assert.Equal(new[]
        {
            ("Box", "Game Over", new Rect(938, 491, 384, 240)),
            ("Button", "Restart", new Rect(1130, 520, 120, 120)),
            ("Button", "Menu", new Rect(984, 520, 120, 120)),
        }, GUI.drawn);
        Assert.Null(asked);

        GuiPass(over, (1180, 570));
        Assert.Equal(7, asked);
        Assert.Equal(1.0F, Time.timeScale);

        Time.timeScale = 0.0F;
        GuiPass(over, (1000, 530));
        Assert.Equal("menus", asked);
        Assert.Equal(1.0F, Time.timeScale);
    }

    [Fact]
    public void DeleteAllPrefsWipesEverySavedKey()
    {
        Finish(4).SendMessage("OnTriggerEnter", Thing("Player"));
        Finish(23).SendMessage("OnTriggerEnter", Thing("Polcar"));

        new GameObject("wipe").AddComponent<DeleteAllPrefs>().gameObject.SendMessage("Start");
        Assert.DoesNotContain(new[] { "SavedLevel4", "SavedLevel23", "Score" }, PlayerPrefs.HasKey);
    }
}
