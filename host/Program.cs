// Hexudoku's start program: it does the engine's part (builds the scenes, runs frames, takes typed input) and
// prints the game's screen after each command. The log (Debug.Log) goes to standard error.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        while (GameObject.Find("GameControl") == null)
            Engine.Frame(string.Empty);
        Engine.Frame(string.Empty); // the game's Start
        Engine.Frame(string.Empty); // the cells' Start
        Draw();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Run(line.Trim());
                Engine.Frame(string.Empty);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine("commands: click X Y | key C | type C | send OBJECT METHOD [ARG] | wait SECONDS | quit");
            }
            Draw();
        }
        Engine.Quit();
    }

    private static void Run(string line)
    {
        string[] words = line.Split(' ');
        switch (words[0])
        {
            case "click":
                GameObject cell = Scenes.Cell(Game().GridPanel, int.Parse(words[1]), int.Parse(words[2]));
                cell.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
                return;
            case "key":
                GameObject.Find("Key " + words[1]).SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
                return;
            case "type": // the game reads it in this frame and shows it in the next
                Engine.Frame(line.Substring(5, 1));
                return;
            case "send":
                GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null);
                return;
            case "wait":
                for (float end = Time.time + float.Parse(words[1], CultureInfo.InvariantCulture); Time.time < end; )
                    Engine.Frame(string.Empty);
                return;
        }
        throw new ArgumentException("unknown command: " + line);
    }

    private static AndroidGameControl Game()
    {
        return GameObject.Find("GameControl").GetComponent<AndroidGameControl>();
    }

    // The screen, from the scene's objects: the cells' labels ('.' empty, (x) a starting cell, [x] the selected one),
    // the duration label and the panels that are active.
    private static void Draw()
    {
        AndroidGameControl game = Game();
        Console.WriteLine("    0  1  2  3  4  5  6  7  8  9 10 11 12 13 14 15");
        for (int y = 0; y < 16; y++)
        {
            string row = y.ToString().PadLeft(2) + " ";
            for (int x = 0; x < 16; x++)
            {
                GameObject cell = Scenes.Cell(game.GridPanel, x, y);
                UILabel label = cell.GetComponentInChildren<UILabel>();
                string text = label.text == string.Empty ? "." : label.text;
                if (cell.GetComponentInChildren<UISprite>().enabled)
                    row += "[" + text + "]";
                else if (label.color.Equals(game.StartingCell))
                    row += "(" + text + ")";
                else
                    row += " " + text + " ";
            }
            Console.WriteLine(row);
        }
        string panels = string.Empty;
        foreach (GameObject panel in new[] { game.GridPanel, game.generatingPanel, game.HelpPanel, game.GameOverPanel })
        {
            if (panel.activeInHierarchy)
                panels += " " + panel.name;
        }
        Console.WriteLine("time " + game.durationLabel.text + "   panels:" + panels);
    }
}
