// Drives the example's scenes through the engine stand-in, as a player would.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// <summary>
    /// A new save and the globals as a new run of the game has them.
    /// </summary>
    public static void Fresh()
    {
        PlayerPrefs.DeleteAll();
        foreach (var field in typeof(Globals).GetFields())
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        Globals.CropMenuHidden = Globals.BandMenuHidden = Globals.MainGame = true;
        Globals.GridAreaSelected = "A1";
        Globals.Level = 10;
        Globals.SellAmount = 5;
        Scenes.Register();
    }

    public static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Engine.Frame();
    }

    /// <summary>
    /// From the level-select screen, through the button of that name.
    /// </summary>
    public static void Enter(string button)
    {
        Load("LevelSelect");
        Press(button);
    }

    public static void Press(string button)
    {
        Assert.True(Engine.Press(button), button);
        Engine.Frame();
    }

    public static void Click(string tile)
    {
        Engine.Click(Find(tile).transform.position);
        Engine.Frame();
    }

    /// <summary>
    /// The object is up now, stays up for that many seconds less a frame, and is gone at the next.
    /// </summary>
    public static void ShownFor(string name, float seconds)
    {
        Assert.True(Find(name).activeSelf);
        Engine.Run(seconds - Engine.FrameTime);
        Assert.True(Find(name).activeSelf);
        Engine.Frame();
        Assert.False(Find(name).activeSelf);
    }

    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    public static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
}
