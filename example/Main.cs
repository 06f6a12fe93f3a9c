// The start: plays the engine's part for the scripts in src/ on a 1920x1080 screen. It reads one
// command a line (level N, enter NAME, crash, click X Y, wipe) and prints what each one changed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

GameObject car = null, finish = null, crashObject = null;
// The four controls that Build adds to the car and that State reports as on or off.
var controls = new[] { typeof(Direksiyon), typeof(gazled), typeof(frenled), typeof(elfrenled) };
var loadAsked = false;
// The loader only raises a flag, so a load asked for during a command, by the level command or by
// a script's button, is built after that command is handled.
Application.levelLoader = () => loadAsked = true;
var before = State();

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }

    Console.WriteLine("> " + line);
    // The list pattern needs exactly two words, so 'level 7 x' or 'level seven' ends in the
    // unknown-command branch.
    if (words is ["level", var number] && int.TryParse(number, out var level))
    {
        // The lookup is in the assembly named Program; a level without such a class is reported
        // and not loaded.
        if (Type.GetType($"Level{level}_Unlocker, Program") == null)
        {
            Console.WriteLine($"  level {level} has no LevelN_Unlocker");
        }
        else
        {
            Application.LoadLevel(level);
        }
    }
    else if (words is ["enter", var name] && finish != null)
    {
        // Only Player reuses the built car; any other name gets a fresh object with a collider.
        Touch(name == "Player" ? car : Thing(name), finish);
    }
    else if (words is ["crash"] && car != null)
    {
        Touch(car, crashObject);
    }
    else if (words is ["click", var x, var y] && car != null && float.TryParse(x, out var clickX) && float.TryParse(y, out var clickY))
    {
        // Only this clears the list, so State's GUI drew entry shows the last click's pass until
        // the next click.
        GUI.drawn.Clear();
        GUI.click = (clickX, clickY);
        car.SendMessage("OnGUI");
        // Reset so no later pass sees this click.
        GUI.click = null;
    }
    else if (words is ["wipe"])
    {
        Thing("wipe").AddComponent<DeleteAllPrefs>().gameObject.SendMessage("Start");
    }
    else
    {
        // With no car, 'crash' prints no level is loaded, while 'dance' prints unknown command
        // either way.
        Console.WriteLine(car == null && words[0] is "enter" or "crash" or "click" ? "  no level is loaded" : "  unknown command");
    }

    // Build runs here. If the scene asked for has no unlocker, as with a load by name, the
    // previous car, finish and crash objects stay in use.
    if (loadAsked)
    {
        loadAsked = false;
        Build();
    }

    var after = State();
    // State always builds the same keys, so every key of after is in before.
    var changed = after.Keys.Where(key => after[key] != before[key]).ToList();
    changed.ForEach(key => Console.WriteLine($"  {key}: {after[key]}"));
    if (changed.Count == 0)
    {
        Console.WriteLine("  nothing changed");
    }

    before = after;
}

GameObject Thing(string name)
{
    var thing = new GameObject(name);
    thing.AddComponent<Collider>();
    return thing;
}

// Sends OnTriggerEnter to the first object, then to the second, each with the other's collider.
void Touch(GameObject one, GameObject other)
{
    one.SendMessage("OnTriggerEnter", other.GetComponent(typeof(Collider)));
    other.SendMessage("OnTriggerEnter", one.GetComponent(typeof(Collider)));
}

// Builds the loaded level's scene anew and starts its objects; a scene without a LevelN_Unlocker
// ("menus" among them) is not built here.
void Build()
{
    var unlocker = Type.GetType($"Level{Application.loadedLevel}_Unlocker, Program");
    if (unlocker == null)
    {
        Console.WriteLine($"  {Application.loadedLevelName ?? "level " + Application.loadedLevel} was asked for; it has no scene here");
        return;
    }

    car = Thing("Player");
    var over = car.AddComponent<gameover>();
    over.Kapa = new GameObject("Kapa");
    over.Kapa2 = new GameObject("Kapa2");
    over.finishses = new GameObject("finishses");
    over.RestartTexture = new Texture2D { name = "Restart" };
    over.ExitTexture = new Texture2D { name = "Menu" };
    foreach (var control in controls)
    {
        car.AddComponent(control);
    }

    car.AddComponent<CarControl>();
    finish = Thing("finish");
    finish.AddComponent<score>();
    finish.AddComponent(unlocker);
    crashObject = Thing("gameover");
    foreach (var thing in new[] { car, finish, crashObject })
    {
        thing.SendMessage("Start");
    }

    Console.WriteLine($"  level {Application.loadedLevel} built");
}

Dictionary<string, string> State()
{
    // GetInt gives 0 for a missing key, so HasKey separates not saved from a saved 0.
    var state = Enumerable.Range(1, 25).Select(level => "SavedLevel" + level).Append("Score")
        .ToDictionary(key => key, key => PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key).ToString() : "not saved");
    state["score.dh"] = score.dh.ToString();
    state["time scale"] = Time.timeScale.ToString();
    state["loaded level"] = Application.loadedLevelName ?? Application.loadedLevel.ToString();
    state["GUI drew"] = GUI.drawn.Count == 0 ? "nothing" : string.Join("; ", GUI.drawn.Select(drawn => $"{drawn.control} {drawn.content} at {drawn.place}"));
    state["car controls"] = car == null ? "" : string.Join(", ",
        controls.Select(control => control.Name + (((Behaviour)car.GetComponent(control)).enabled ? " on" : " off")));
    return state;
}
