using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game started afresh through the host, on a save folder, with its commands and its printed screen.
public class Game
{
    readonly StringWriter output = new StringWriter();
    public readonly string Save;

    public Game(string save = null)
    {
        // Without a save folder each game gets a fresh temporary one, so games never share saves
        // by chance.
        Save = save ?? Directory.CreateTempSubdirectory("upking").FullName;
        Player = new Player(Save, output);
    }

    public Player Player { get; }

    public string Do(params string[] commands)
    {
        // Marks where this call's output starts, so Do returns only what these commands printed.
        int start = output.GetStringBuilder().Length;
        foreach (string c in commands) Player.Run(c);
        return output.ToString().Substring(start);
    }

    // A new player who picked role 1 and is now on the main screen with the guide.
    public static Game NewPlayer()
    {
        Game game = new Game();
        game.Do("wait 1", "click Story/SkipBT", "wait 0.1", "click SelectRole/roler1", "click SelectRole/SureBT", "wait 1");
        return game;
    }

    // A new player's save started again: past the guide, cash 200.
    public static Game Returning()
    {
        // The new player's game is dropped and a second one starts on its save.
        Game game = new Game(NewPlayer().Save);
        game.Do("wait 1");
        return game;
    }

    // A returning player with 5 of goods 0 (bought at 20, sold at 30) in the warehouse.
    public static Game Stocked()
    {
        Game game = Returning();
        // Row fields: goods id, count, sale price.
        MainLoad.Goods_now.Add(new System.Collections.Generic.List<string> { "0", "5", "30" });
        MainLoad.Perdata[1] = "0|100";
        return game;
    }

    public static bool Active(string path)
    {
        // The path must hold a '/' after the root name, or names[1] is out of range.
        string[] names = path.Split('/', 2);
        foreach (GameObject root in Engine.Roots)
            if (root.name == names[0]) return root.transform.Find(names[1]).gameObject.activeInHierarchy;
        return false;
    }

    /// <summary>
    /// Passes only while the host has counted no errors.
    /// </summary>
    public void NoErrors() { Assert.Equal(0, Engine.Errors); }
}
