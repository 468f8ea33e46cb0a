using System.Collections;
using UnityEngine;
using Xunit;

public class PartsTests : EngineTest
{
    [Fact]
    public void HexDBSendsItsRequestsToTheGameServer()
    {
        foreach (IEnumerator request in new[] { HexDB.CheckUser(7, "ann"), HexDB.SavePuzzel("c", "s", "Easy"), HexDB.KongComplete(7, "s", "12.5") })
            request.MoveNext();

        Assert.Equal(new[] {
            "GET http://hexgame.example/Hexudoku.asmx/UpdateUser?kongUserId=7&KongUserName=ann",
            "GET http://hexgame.example/Hexudoku.asmx/NewPuzzel?complete=c&starting=s&difficuilty=Easy",
            "GET http://hexgame.example/Hexudoku.asmx/KongComplete?KongID=7&Starting=s&duration=12.5",
            "" }, log.ToString().Split(System.Environment.NewLine));
    }

    [Fact]
    public void OlderGameControlShowsThePresetAndNewPuzzles()
    {
        GameControl game = Scenes.WP7();
        Engine.Frame(string.Empty);
        GameObject grid = game.gridPanel.gameObject;
        Assert.Equal("0", Label(grid, 0, 0).text);
        Assert.Equal("4", Label(grid, 0, 1).text);
        Assert.Equal("7", Label(grid, 15, 2).text);
        Assert.Equal(0, EmptyCells(grid));

        foreach (var level in new[] { ("StartBeginner", 20), ("StartEasy", 50), ("StartNormal", 120) })
        {
            game.gameObject.SendMessage(level.Item1);
            Engine.Frame(string.Empty);
            Assert.Equal(level.Item2, EmptyCells(grid));
        }

        int cell = 0;
        while (Label(grid, cell % 16, cell / 16).text != string.Empty)
            cell++;
        game.ValueEntered(cell % 16, cell / 16, 'a');
        Engine.Frame(string.Empty);
        Assert.Equal("a", Label(grid, cell % 16, cell / 16).text);
    }

    private class Recorder : StateMachineBehaviourEx<Recorder.States>
    {
        public enum States { One, Two }
        public string calls = string.Empty;

        IEnumerator One_ExitState()
        {
            calls += "exit One;";
            yield return null;
            calls += "exit One later;";
        }

        IEnumerator Two_EnterState()
        {
            calls += "enter Two;";
            yield break;
        }

        void Two_Update()
        {
            calls += "update Two;";
        }
    }

    [Fact]
    public void StateMachineRunsTheOldStatesExitThenTheNewStatesEnterAndUpdate()
    {
        Recorder machine = new GameObject("Machine").AddComponent<Recorder>();
        machine.activeState = Recorder.States.One;
        machine.activeState = Recorder.States.Two;
        Assert.Equal("exit One;enter Two;", machine.calls);

        Engine.Frame(string.Empty);
        Assert.Equal(Recorder.States.Two, machine.activeState);
        Assert.Equal("exit One;enter Two;update Two;exit One later;", machine.calls);
    }

    [Fact]
    public void MobSleepsThenChasesWhatEntersItsTriggerUntilItIsTooFar()
    {
        GameObject mob = new GameObject("Mob");
        mob.AddComponent<CharacterController>();
        MobFSM fsm = mob.AddComponent<MobFSM>();
        fsm.ResetDistance = 5;
        GameObject player = new GameObject("Player");
        Collider body = player.AddComponent<Collider>();
        player.transform.localPosition = new Vector3(0, 3, 0);

        Frames(0.9f);
        Assert.Equal(MobFSM.MobStates.Spawn, fsm.currentState);
        Frames(0.2f);
        Assert.Equal(MobFSM.MobStates.Sleep, fsm.currentState);

        mob.SendMessage("OnTriggerEnter", body);
        Assert.Equal(MobFSM.MobStates.Chase, fsm.currentState);
        Assert.Same(player, fsm.Target);
        Engine.Frame(string.Empty);
        Assert.Equal(fsm.Speed * Time.deltaTime, mob.transform.position.y, 4);

        player.transform.localPosition = new Vector3(0, 9, 0);
        Engine.Frame(string.Empty);
        Assert.Equal(MobFSM.MobStates.Sleep, fsm.currentState);
        Assert.Null(fsm.Target);
    }
}
