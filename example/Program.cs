// The start: does Unity's part for the demo scene. It builds the scene, sets the serialized fields,
// sends Awake and Start, draws the tilemap as text and turns typed commands into a player's clicks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Modular.Game.Cutscene;
using Modular.Game.Demo;
using Modular.Game.Fields;
using Modular.Game.Generation;
using Modular.Game.Robot;
using Modular.Scriptables;
using Modular.Test;
using Modular.UI.Settings;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

// Printed at start, for an unknown command and whenever a command throws a SystemException, such
// as a missing or non-numeric argument.
const string Help = "Commands: cave, mine, break X Y [POWER], next, menu, settings, screen Audio|Graphics,\n"
    + "  set music|sounds|ambient|resolution|windowMode|crt VALUE, close, robot X Y DX DY, quit";

var grid = new GameObject("Grid").AddComponent<Grid>();
var tilemap = new GameObject("Tilemap").AddComponent<Tilemap>();
// SetParent lists the tilemap among the grid's children; the cave components below are handed only
// the grid.
tilemap.transform.SetParent(grid.transform);

// Each tile's name is one character, which Draw prints for its cell: '.' is background and '#' the
// main resource, with '=' and '-' as its breaking stages.
var config = ScriptableObject.CreateInstance<FieldConfig>();
config.fieldName = "Secret cave";
config.backgroundTile = NewTile(".");
config.mainResource = new ResourceConfig { tile = NewTile("#"), breakingTiles = new[] { NewTile("="), NewTile("-") } };
config.otherResources = new List<OtherResourceConfig>
{
    new OtherResourceConfig { tile = NewTile("$"), breakingTiles = new[] { NewTile("-") }, appearRate = 0.2f },
    new OtherResourceConfig { tile = NewTile("*"), breakingTiles = new Tile[0], appearRate = 0.1f }
};
// Set fills serialized fields by reflection, as a loaded scene would; TestCaveGenerating and the
// secret cave share the same grid and config.
grid.gameObject.AddComponent<TestCaveGenerating>().Set("grid", grid).Set("fieldConfig", config);
var secretCave = grid.gameObject.AddComponent<WUDSecretCave>().Set("grid", grid).Set("fieldConfig", config);

var cutscene = new GameObject("Cutscene").AddComponent<CutsceneManager>()
    .Set("onStart", Say("Cutscene starts.")).Set("onEnd", Say("Cutscene ends."))
    .Set("scenario", new List<UnityEvent> { Say("Step 1."), Say("Step 2."), Say("Step 3.") });
cutscene.gameObject.AddComponent<WUDCutscene>().Set("cutsceneManager", cutscene);

var scene = new GameObject("Scene").AddComponent<WUDScene>().Set("mainMenuSceneName", "MainMenu");

var resolutionList = ScriptableObject.CreateInstance<ResolutionList>();
resolutionList.resolutions = new List<Vector2> { new Vector2(1280, 720), new Vector2(1920, 1080), new Vector2(2560, 1440) };
var panel = new GameObject("Settings");
var audioObject = new GameObject("Audio");
var graphicsObject = new GameObject("Graphics");
// Pairs each control with the screen object it sits on, so set and PrintScreen reach only the
// controls of the screen that is shown.
var controls = new List<(GameObject Screen, Component Control)>();
var screens = new List<SettingsScreen>
{
    panel.AddComponent<AudioSettingsScreen>().Set("screenName", "Audio").Set("settingsScreenObject", audioObject)
        .Set("musicSlider", Control<Slider>(audioObject, "music"))
        .Set("soundsSlider", Control<Slider>(audioObject, "sounds"))
        .Set("ambientSlider", Control<Slider>(audioObject, "ambient")),
    panel.AddComponent<GraphicsSettingsScreen>().Set("screenName", "Graphics").Set("settingsScreenObject", graphicsObject)
        .Set("resolutionList", resolutionList)
        .Set("resolutionDropdown", Control<Dropdown>(graphicsObject, "resolution"))
        .Set("windowModeDropdown", Control<Dropdown>(graphicsObject, "windowMode"))
        .Set("crtToggle", Control<Toggle>(graphicsObject, "crt"))
};
audioObject.SetActive(false);
graphicsObject.SetActive(false);
var settingsUI = panel.AddComponent<SettingsUIManager>().Set("settingsScreens", screens);

var robot = new GameObject("Robot").AddComponent<Robot>();

// Every object gets Awake before any object gets Start, the order Unity keeps in a loaded scene.
foreach (var message in new[] { "Awake", "Start" })
{
    foreach (var sceneObject in new[] { grid.gameObject, cutscene.gameObject, scene.gameObject, panel, robot.gameObject })
    {
        sceneObject.SendMessage(message);
    }
}
Draw();
Console.WriteLine(Help);

// Stays null until mine runs; break before that throws NullReferenceException, which the catch
// turns into the help text.
Field field = null;
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    // RemoveEmptyEntries keeps argument positions stable when words are split by several spaces,
    // so "break  3 4" still gives 3 at index 1.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    int Number(int index) => int.Parse(words[index]);
    try
    {
        switch (words.FirstOrDefault())
        {
            case "cave":
                secretCave.Generate();
                Draw();
                break;
            case "mine":
                tilemap.ClearAllTiles();
                field = new CaveGenerator().Generate(config, tilemap);
                Draw();
                break;
            case "break":
                var cell = new Vector3Int(Number(1), Number(2), 0);
                // Power defaults to 1; with this config, three hits of power 1 on ore change '#'
                // to '=', then '-', then '.'.
                field.BreakTile(cell, words.Length > 3 ? Number(3) : 1);
                Console.WriteLine($"({cell.x}, {cell.y}): {tilemap.GetTile(cell)?.name}");
                break;
            case "next":
                cutscene.NextStep();
                break;
            case "menu":
                scene.ReturnToMainMenu();
                Console.WriteLine($"Active scene: {SceneManager.GetActiveScene().name}");
                break;
            case "settings":
                settingsUI.ShowSettings();
                PrintScreen();
                break;
            case "screen":
                settingsUI.ShowScreen(words[1]);
                PrintScreen();
                break;
            case "close":
                settingsUI.CloseSettings();
                PrintScreen();
                break;
            case "set":
                // Single throws InvalidOperationException, caught as a SystemException, when no
                // control of the shown screen has that name, as with set crt while Audio is shown.
                SetControl(controls.Single(control => control.Screen.activeSelf && control.Control.gameObject.name == words[1]).Control, words[2]);
                PrintScreen();
                break;
            case "robot":
                // Both vectors take whole numbers; by the tests, position (2, 3) with up (0, 1)
                // gives the next cell (2, 4).
                robot.transform.position = new Vector3(Number(1), Number(2), 0);
                robot.transform.up = new Vector3(Number(3), Number(4), 0);
                var next = new StraightAlgorithm().NextPosition(robot);
                Console.WriteLine($"Next cell: ({next.x}, {next.y})");
                break;
            default:
                Console.WriteLine(Help);
                break;
        }
    }
    catch (SystemException)
    {
        Console.WriteLine(Help);
    }
}

static Tile NewTile(string character)
{
    var tile = ScriptableObject.CreateInstance<Tile>();
    tile.name = character;
    return tile;
}

static UnityEvent Say(string text)
{
    var unityEvent = new UnityEvent();
    unityEvent.AddListener(() => Console.WriteLine(text));
    return unityEvent;
}

// Not static, since it adds each control to the controls list that set and PrintScreen search.
T Control<T>(GameObject screenObject, string name) where T : Component, new()
{
    var control = new GameObject(name).AddComponent<T>();
    controls.Add((screenObject, control));
    return control;
}

// Assigning a value raises the control's onValueChanged, so the settings screens' listeners store
// the choice as a player's change would.
static void SetControl(Component control, string value)
{
    switch (control)
    {
        case Slider slider:
            slider.value = float.Parse(value, CultureInfo.InvariantCulture);
            break;
        // For example, 7 with three resolution options becomes 2 and -1 becomes 0; with no
        // options, Clamp throws ArgumentException and the help text shows.
        case Dropdown dropdown:
            // A player can only choose one of the options.
            dropdown.value = Math.Clamp(int.Parse(value), 0, dropdown.options.Count - 1);
            break;
        case Toggle toggle:
            // Any value other than exactly "on" turns the toggle off.
            toggle.isOn = value == "on";
            break;
    }
}

void PrintScreen()
{
    // A screen counts as shown when its screen object is active; SingleOrDefault would throw if
    // two were.
    var shown = screens.SingleOrDefault(screen => screen.settingsScreenObject.activeSelf);
    Console.WriteLine(shown == null ? "No settings screen is shown." : $"Screen {shown.ScreenName}:");
    foreach (var (_, control) in controls.Where(control => control.Screen.activeSelf))
    {
        // A dropdown prints its index and option text; any control that is neither a slider nor a
        // dropdown is read as a toggle.
        Console.WriteLine($"  {control.gameObject.name}: " + control switch
        {
            Slider slider => slider.value.ToString(CultureInfo.InvariantCulture),
            Dropdown dropdown => $"{dropdown.value} ({dropdown.options[dropdown.value].text})",
            _ => ((Toggle)control).isOn ? "on" : "off"
        });
    }
}

void Draw()
{
    // Rows run from y 63 down to 0, so larger y appears higher; only the 64 by 64 cells from the
    // origin are drawn, with empty ones as spaces.
    for (var y = 63; y >= 0; y--)
    {
        Console.WriteLine(string.Concat(Enumerable.Range(0, 64).Select(x => tilemap.GetTile(new Vector3Int(x, y, 0))?.name ?? " ")));
    }
}
