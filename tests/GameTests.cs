using UnityEngine;
using Xunit;

// The stand-in keeps its state in statics: the tests run one at a time, each from a fresh Setup.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    [Fact]
    public void StartButtonLoadsMainWithCharacters()
    {
        Assert.Contains("Start (0, 0)", Game.Setup());
        string screen = Game.Run("start");
        Assert.DoesNotContain("Start", screen);
        foreach (var name in new[] { "Player", "Camera", "Key", "Door", "GameManager", "EnemyCreator", "Slime 1" })
            Assert.True(GameObject.Find(name)?.activeSelf, name);
        Assert.Contains("Door (0, 10) close", screen);
    }
}
