/*
 * Checks three demo behaviours: a cutscene that WUDCutscene starts on Start, a return to the main
 * menu scene, and the straight robot algorithm's target cell. Cutscene events append to a list so
 * that their order can be compared.
 */
using System.Collections.Generic;
using Modular.Game.Cutscene;
using Modular.Game.Demo;
using Modular.Game.Robot;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;

// PlayerPrefs and the active scene are static in the stand-in.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DemoTests
{
    [Fact]
    public void CutsceneStartedBySceneRunsStepsInOrderThenEnds()
    {
        var log = new List<string>();
        UnityEvent Logs(string text)
        {
            var unityEvent = new UnityEvent();
            unityEvent.AddListener(() => log.Add(text));
            return unityEvent;
        }

        var cutscene = new GameObject("Cutscene").AddComponent<CutsceneManager>()
            .Set("onStart", Logs("start")).Set("onEnd", Logs("end"))
            .Set("scenario", new List<UnityEvent> { Logs("1"), Logs("2"), Logs("3") });
        cutscene.gameObject.AddComponent<WUDCutscene>().Set("cutsceneManager", cutscene);

        // Start alone runs onStart and the first step, before any NextStep.
        cutscene.gameObject.SendMessage("Start");
        Assert.Equal(new[] { "start", "1" }, log);

        cutscene.NextStep();
        cutscene.NextStep();
        // After step 3, the third NextStep finds no step left and raises onEnd.
        cutscene.NextStep();
        Assert.Equal(new[] { "start", "1", "2", "3", "end" }, log);
    }

    [Fact]
    public void ReturnToMainMenuLoadsTheNamedScene()
    {
        new GameObject("Scene").AddComponent<WUDScene>().Set("mainMenuSceneName", "MainMenu").ReturnToMainMenu();

        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StraightAlgorithmTargetsTheCellAheadAlongUp()
    {
        var robot = new GameObject("Robot").AddComponent<Robot>();
        // Up keeps its default (0, 1, 0), so from (2, 3) the target is (2, 4).
        robot.transform.position = new Vector3(2, 3, 0);

        Assert.Equal(new Vector3Int(2, 4, 0), new StraightAlgorithm().NextPosition(robot));

        // Facing (1, 0) moves the target one cell to the right.
        robot.transform.up = new Vector3(1, 0, 0);
        Assert.Equal(new Vector3Int(3, 3, 0), new StraightAlgorithm().NextPosition(robot));
    }
}
