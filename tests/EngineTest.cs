using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine's state (scene, time, input, PlayerPrefs) is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with no scene, no saved game and off Kongregate, and reads the log (standard error).
public abstract class EngineTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    private readonly TextWriter error = Console.Error;

    protected EngineTest()
    {
        PlayerPrefs.DeleteAll();
        KongregateAPI.isKongregate = false;
        Console.SetError(log);
    }

    public void Dispose()
    {
        Engine.Quit();
        Console.SetError(error);
    }

    protected static void Frames(float seconds)
    {
        for (float end = Time.time + seconds; Time.time < end; )
            Engine.Frame(string.Empty);
    }

    // The game as the program starts it: level 0, level 1 after 5 s, then the game's and the cells' Start.
    protected static AndroidGameControl StartGame()
    {
        Scenes.Start();
        Frames(5.1f);
        return GameObject.Find("GameControl").GetComponent<AndroidGameControl>();
    }

    protected static UILabel Label(GameObject gridPanel, int x, int y)
    {
        return Scenes.Cell(gridPanel, x, y).GetComponentInChildren<UILabel>();
    }

    protected static int EmptyCells(GameObject gridPanel)
    {
        int empty = 0;
        for (int x = 0; x < 16; x++)
        {
            for (int y = 0; y < 16; y++)
            {
                if (Label(gridPanel, x, y).text == string.Empty)
                    empty++;
            }
        }
        return empty;
    }
}
