using System.Linq;
using UnityEngine;
using Xunit;
using States = AndroidGameControl.AndroidGameControlStates;

public class GameTests : EngineTest
{
    [Fact]
    public void SplashLoadsTheGameAfterFiveSecondsAndKeepsKongregate()
    {
        Scenes.Start();
        Frames(4.9f);
        Assert.Null(GameObject.Find("GameControl"));
        Frames(0.2f);
        Assert.NotNull(GameObject.Find("GameControl"));
        Assert.NotNull(GameObject.Find("KongregateAPI"));
        Assert.Null(GameObject.Find("Splash"));
    }

    [Fact]
    public void StartReachesPlayingWithAnEasyPuzzleInItsColours()
    {
        AndroidGameControl game = StartGame();

        Assert.Equal(States.Playing, game.currentState);
        Assert.True(game.GridPanel.activeInHierarchy);
        Assert.False(game.generatingPanel.activeInHierarchy);
        Assert.Equal(90, EmptyCells(game.GridPanel));
        for (int x = 0; x < 16; x++)
        {
            for (int y = 0; y < 16; y++)
            {
                UILabel label = Label(game.GridPanel, x, y);
                Assert.Equal(label.text == string.Empty ? game.UserCell : game.StartingCell, label.color);
            }
        }
        Assert.Contains("GET http://hexgame.example/Hexudoku.asmx/UpdateUser?kongUserId=", log.ToString());
    }

    [Fact]
    public void PlayerSelectsAnEmptyCellAndEntersDigits()
    {
        AndroidGameControl game = StartGame();
        GameObject start = Enumerable.Range(0, 256).Select(i => Scenes.Cell(game.GridPanel, i % 16, i / 16)).First(c => c.GetComponentInChildren<UILabel>().text != string.Empty);
        GameObject empty = Enumerable.Range(0, 256).Select(i => Scenes.Cell(game.GridPanel, i % 16, i / 16)).First(c => c.GetComponentInChildren<UILabel>().text == string.Empty);
        UILabel label = empty.GetComponentInChildren<UILabel>();

        start.SendMessage("OnClick");
        Assert.False(start.GetComponentInChildren<UISprite>().enabled);
        empty.SendMessage("OnClick");
        Assert.True(empty.GetComponentInChildren<UISprite>().enabled);

        Engine.Frame("A");
        Engine.Frame(string.Empty);
        Assert.Equal("a", label.text);
        GameObject.Find("Key 7").SendMessage("OnClick");
        Engine.Frame(string.Empty);
        Assert.Equal("7", label.text);
        Engine.Frame("z");
        Engine.Frame(string.Empty);
        Assert.Equal("7", label.text);
        GameObject.Find("Key Clear").SendMessage("OnClick");
        Engine.Frame(string.Empty);
        Assert.Equal(string.Empty, label.text);

        Frames(61);
        Assert.Equal("01:01", game.durationLabel.text);
    }

    [Fact]
    public void EachLevelSavesTheGameInHandAndStartsItsOwnPuzzle()
    {
        AndroidGameControl game = StartGame();
        foreach (var level in new[] { ("StartBeginner", 20, "Beginner"), ("StartEasy", 90, "Easy"), ("StartNormal", 120, "Normal") })
        {
            PlayerPrefs.DeleteAll();
            game.gameObject.SendMessage(level.Item1);
            Engine.Frame(string.Empty);

            Assert.True(PlayerPrefs.HasKey("SavedCurrentGrid"));
            Assert.Equal(States.Playing, game.currentState);
            Assert.Equal(level.Item2, EmptyCells(game.GridPanel));
            Assert.Contains("&difficuilty=" + level.Item3, log.ToString());
        }
    }

    [Fact]
    public void HelpShowsItsPanelAndGoesBack()
    {
        AndroidGameControl game = StartGame();

        game.gameObject.SendMessage("Help");
        Assert.Equal(States.Help, game.currentState);
        Assert.True(game.HelpPanel.activeInHierarchy);
        Assert.False(game.GridPanel.activeInHierarchy);

        game.gameObject.SendMessage("Help");
        Assert.Equal(States.Playing, game.currentState);
        Assert.False(game.HelpPanel.activeInHierarchy);
        Assert.True(game.GridPanel.activeInHierarchy);
    }

    [Fact]
    public void FillingInTheSolutionWinsAndReportsIt()
    {
        AndroidGameControl game = StartGame();
        GameObject.Find("KongregateAPI").SendMessage("OnKongregateAPILoaded", "7|ann|tok");
        game.Save();
        Sudoko solution = new Sudoko(true, PlayerPrefs.GetString("SavedCompletedGrid"));

        for (int x = 0; x < 16; x++)
        {
            for (int y = 0; y < 16; y++)
            {
                if (Label(game.GridPanel, x, y).text != string.Empty)
                    continue;
                Scenes.Cell(game.GridPanel, x, y).SendMessage("OnClick");
                Engine.Frame(solution.DisplayKey[solution.Grid[x, y].value].ToString());
            }
        }
        Assert.Equal(States.Playing, game.currentState);
        Engine.Frame(string.Empty);

        Assert.Equal(States.GameOver, game.currentState);
        Assert.True(game.GameOverPanel.activeInHierarchy);
        Assert.False(game.GridPanel.activeInHierarchy);
        Assert.Contains("ExternalCall: kongregate.stats.submit(CompletedAnyGame, 1)", log.ToString());
        Assert.Contains("/KongComplete?KongID=7&Starting=" + PlayerPrefs.GetString("SavedStartingGrid") + "&duration=", log.ToString());
    }

    [Fact]
    public void QuittingSavesTheGameAndTheNextStartResumesIt()
    {
        AndroidGameControl game = StartGame();
        Scenes.Cell(game.GridPanel, 0, 0).SendMessage("OnClick");
        Engine.Frame("5");
        Frames(3);
        string[] before = Enumerable.Range(0, 256).Select(i => Label(game.GridPanel, i % 16, i / 16).text).ToArray();
        string time = game.durationLabel.text;

        Engine.Quit();
        game = StartGame();

        Assert.Equal(before, Enumerable.Range(0, 256).Select(i => Label(game.GridPanel, i % 16, i / 16).text));
        Assert.Equal(time, game.durationLabel.text);
    }

    [Fact]
    public void KongregateSubmitsStatsOnlyOnceItsPageHasLoaded()
    {
        Scenes.Start();
        Engine.Frame(string.Empty);
        KongregateAPI kongregate = GameObject.Find("KongregateAPI").GetComponent<KongregateAPI>();
        Assert.Contains("kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded')", log.ToString());

        kongregate.LevelStarted();
        kongregate.CompletedAnyGame();
        Assert.DoesNotContain("ExternalCall", log.ToString());

        kongregate.gameObject.SendMessage("OnKongregateAPILoaded", "7|ann|tok");
        Assert.Equal(7, KongregateAPI.UserID);
        Assert.Equal("ann", KongregateAPI.UserName);
        Assert.Equal("tok", KongregateAPI.GameAuthToken);
        kongregate.LevelStarted();
        Assert.Contains("ExternalCall: kongregate.stats.submit(StartAnyGame, 1)", log.ToString());
    }
}
