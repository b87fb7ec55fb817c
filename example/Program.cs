// The start: loads StartUp and plays the game from commands, one a line on standard input, as the
// host would pass on the player's clicks, presses and typing. See README.md for the commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Application.LoadLevel("StartUp");
Engine.Frame();
Console.WriteLine("scene StartUp");
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 2);
    var what = words.Length > 1 ? words[1] : "";
    var scene = Application.loadedLevelName;
    switch (words[0])
    {
        case "press":
            if (!Engine.Press(what)) Console.WriteLine($"no button {what} here");
            break;
        case "click":
            var tile = Engine.Objects.FirstOrDefault(o => o.name == what && o.GetComponent<GridButtons>() != null);
            if (tile == null) Console.WriteLine($"no tile {what} here");
            else Engine.Click(tile.transform.position);
            break;
        case "type":
            if (!Engine.Type(what)) Console.WriteLine("no input field here");
            break;
        case "wait":
            if (float.TryParse(what, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) Engine.Run(seconds);
            else Console.WriteLine($"not a number of seconds: {what}");
            continue;
        case "show":
            Show();
            continue;
        case "":
            continue;
        default:
            Console.WriteLine($"unknown command: {line}");
            continue;
    }
    // The game goes on for a frame after each input, so that what it changed can be seen.
    Engine.Frame();
    if (Application.loadedLevelName != scene) Console.WriteLine($"scene {Application.loadedLevelName}");
}

static void Show()
{
    foreach (var shown in Engine.Objects.Where(o => o.activeInHierarchy))
    {
        var seen = shown.name;
        if (shown.GetComponent<Text>() is Text text) seen += $" \"{text.text}\"";
        if (shown.GetComponent<InputField>() is InputField field) seen += $" field \"{field.text}\"";
        if (shown.GetComponent<Slider>() is Slider bar) seen += $" bar {bar.value}/{bar.maxValue}";
        if (shown.GetComponent<Button>() is Button button) seen += button.interactable ? " button" : " button, locked";
        if (shown.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) seen += sprite.enabled ? " sprite on" : " sprite off";
        if (shown.GetComponent<AudioSource>() is AudioSource audio) seen += $" volume {audio.volume}, {(audio.isPlaying ? "playing" : "silent")}";
        Console.WriteLine(seen);
    }
}
