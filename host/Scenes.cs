// Builds Hexudoku's scenes as Unity would load them from the game's scene files, which are not in this
// repository: the objects, their scripts and the fields that the scenes set. The tests build them too.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    // The program's start: level 0, with the levels that Application.LoadLevel builds.
    public static void Start()
    {
        Engine.Levels = new System.Action[] { Level0, Level1 };
        Level0();
    }

    // The splash: it loads level 1 after 5 s; KongregateAPI lives on through the load.
    public static void Level0()
    {
        new GameObject("KongregateAPI").AddComponent<KongregateAPI>();
        new GameObject("Splash").AddComponent<Splash>();
    }

    // The game.
    public static void Level1()
    {
        GameObject control = new GameObject("GameControl");
        AndroidGameControl game = control.AddComponent<AndroidGameControl>();
        game.CellPrefab = new GameObject("CellPrefab");
        game.CellPrefab.AddComponent<CellUI>();
        Child(game.CellPrefab, "Label").AddComponent<UILabel>();
        Child(game.CellPrefab, "Selected").AddComponent<UISprite>().enabled = false;
        game.GridPanel = Panel("GridPanel");
        game.generatingPanel = Panel("GeneratingPanel");
        game.HelpPanel = Panel("HelpPanel");
        game.GameOverPanel = Panel("GameOverPanel");
        game.StartingCell = new Color(0, 0, 0);
        game.UserCell = new Color(0, 0, 1);
        game.durationLabel = new GameObject("Duration").AddComponent<UILabel>();
        game.CellSize = 45;

        KeyPad keypad = new GameObject("KeyPad").AddComponent<KeyPad>();
        keypad.listener = control;
        foreach (string content in "0123456789abcdef".Select(c => c.ToString()).Concat(new[] { "Clear" }))
        {
            Key key = Child(keypad.gameObject, "Key " + content).AddComponent<Key>();
            key.keypad = keypad;
            key.Content = content;
            Child(key.gameObject, "Label").AddComponent<UILabel>();
        }
    }

    // The older WP7 game, on a scene of its own: its cells hold their label themselves.
    public static GameControl WP7()
    {
        GameControl game = new GameObject("GameControl").AddComponent<GameControl>();
        game.CellPrefab = new GameObject("CellPrefab");
        game.CellPrefab.AddComponent<CellUI>();
        game.CellPrefab.AddComponent<UILabel>();
        game.gridPanel = Panel("GridPanel").GetComponent<UIPanel>();
        game.CellSize = 45;
        return game;
    }

    // The cell at column x, row y of a grid panel.
    public static GameObject Cell(GameObject gridPanel, int x, int y)
    {
        for (int i = 0; i < gridPanel.transform.childCount; i++)
        {
            CellUI cell = gridPanel.transform.GetChild(i).GetComponent<CellUI>();
            if (cell.X == x && cell.Y == y)
                return cell.gameObject;
        }
        return null;
    }

    private static GameObject Panel(string name)
    {
        GameObject panel = new GameObject(name);
        panel.AddComponent<UIPanel>();
        return panel;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}
