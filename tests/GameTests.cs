using UnityEngine;
using Xunit;

// The stand-in keeps its state in statics: the tests run one at a time, each from a fresh Setup.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // Runs the typed commands in turn; returns the last screen.
    static string Run(params string[] commands)
    {
        string screen = "";
        foreach (var command in commands) screen = Game.Run(command);
        return screen;
    }

    static void AssertShows(string screen, params string[] lines)
    {
        foreach (var line in lines) Assert.Contains(line + "\n", screen);
    }

    // Lets frames pass, running the command once a frame, until the screen shows the text.
    static void Until(string text, string command = "wait 0.02")
    {
        string screen = "";
        for (int i = 0; i < 5000 && !screen.Contains(text); i++) screen = Game.Run(command);
        Assert.Contains(text, screen);
    }

    static Unit Hero => GameObject.FindGameObjectWithTag("PlayerCombat").GetComponent<Unit>();

    [Fact]
    public void StartButtonLoadsMainWithCharacters()
    {
        Assert.Contains("Start (0, 0)", Game.Setup());
        string screen = Game.Run("start");
        Assert.DoesNotContain("Start", screen);
        foreach (var name in new[] { "Player", "Camera", "Key", "Door", "GameManager", "EnemyCreator" })
            Assert.True(GameObject.Find(name)?.activeSelf, name);
        AssertShows(screen, "Door (0, 10) close", "Slime 1 (-10, 0)", "Golem 1 (0, -10)", "Slime 2 (0, 30)");
    }

    [Fact]
    public void MoveInputWalksAtHundredUnitsASecondWithItsClip()
    {
        Game.Setup();
        AssertShows(Run("start", "move 1 0"), "Player (2, 0) Player_RIGHT");
        AssertShows(Game.Run("move -1 0"), "Player (0, 0) Player_LEFT");
        AssertShows(Game.Run("move 0 1"), "Player (0, 2) Player_UP");
        AssertShows(Game.Run("move 0 -1"), "Player (0, 0) Player_DOWN");
        AssertShows(Run("move 0 0", "wait 0.1"), "Player (0, 0) Player_IDLE");
        // A diagonal is normalized to the same speed, and its clip is left as it was.
        AssertShows(Game.Run("move 1 1"), "Player (1.41, 1.41) Player_IDLE");
    }

    [Fact]
    public void CameraFollowsTheHero()
    {
        Game.Setup();
        AssertShows(Run("start", "move 1 1"), "Camera (1.41, 1.41)");
        Assert.Equal(-10, GameObject.Find("Camera").transform.position.z);
    }

    [Fact]
    public void KeyUnlocksTheDoorThatBlocksTheHero()
    {
        Game.Setup();
        string screen = Run("start", "move 0 1", "wait 0.1");
        Assert.DoesNotContain("Old key", screen);
        AssertShows(screen, "Player (0, 8) Player_UP", "Door (0, 10) close");
        screen = Run("move 0 -1", "wait 0.06", "move 1 0", "wait 0.08");
        Assert.DoesNotContain("Key", screen);
        AssertShows(Run("move -1 0", "wait 0.08", "move 0 1", "wait 0.08"), "Player (0, 8) Player_UP", "Door (0, 10) open");
        AssertShows(Game.Run("wait 0.04"), "Player (0, 12) Player_UP");
    }

    [Fact]
    public void TouchingAnEnemyLoadsItsBattle()
    {
        Game.Setup();
        string screen = Run("start", "move 0 -1", "wait 0.1");
        AssertShows(screen, "Heroe (-5, 0) Player_IDLE", "Golem (5, 0)", "Nombre Heroe: Heroe Lvl1", "Nombre Enemigo: Golem Lvl1",
            "HP Heroe: 100 [100/100]", "MP Heroe: 100 [100/100]", "HP Enemigo: 1000 [1000/1000]", "MP Enemigo: 0 [0/0]");
        Assert.DoesNotContain("Player (", screen);
        Assert.DoesNotContain("Slime ", screen);
        // From 500 exp on, the hero is at the top level.
        Game.Setup();
        Game.Run("start");
        GameObject.Find("GameManager").GetComponent<GameManager>().exp = 500;
        AssertShows(Run("move 0 -1", "wait 0.1"), "Nombre Heroe: Heroe Lvl3", "HP Heroe: 200 [200/200]");
    }

    [Fact]
    public void TurnsAlternateAndButtonsActOncePerPlayerTurn()
    {
        Game.Setup();
        AssertShows(Run("start", "move 0 -1", "wait 0.1", "attack"), "Estado: EMPIEZA EL COMBATE", "HP Enemigo: 1000 [1000/1000]");
        Until("Es el turno de:Heroe Lvl1");
        int hp = Hero.curHp;
        AssertShows(Run("attack", "attack", "wait 0.6"), "Estado: Es el turno de:Golem Lvl1", "HP Enemigo: 990 [990/1000]");
        Until("Es el turno de:Heroe Lvl1");
        Assert.Equal(hp - 10, Hero.curHp);
        // A defense above the attack, as a level 2 golem's 110, takes no HP and gives none.
        GameObject.FindGameObjectWithTag("EnemyCombat").GetComponent<Unit>().fdefense = 110;
        AssertShows(Run("attack", "wait 0.6"), "HP Enemigo: 990 [990/1000]");
    }

    [Fact]
    public void MagicAndHealSpendManaAndAreRefusedWhenTheyCantAct()
    {
        Game.Setup();
        Run("start", "move 0 -1", "wait 0.1");
        Until("Es el turno de:Heroe Lvl1");
        Hero.curHp = Hero.maxHp;
        Run("heal 10", "magic 200");
        Assert.Equal(100, Hero.curMp);
        AssertShows(Game.Run("magic 30"), "Estado: Es el turno de:Golem Lvl1", "HP Enemigo: 890 [890/1000]", "MP Heroe: 70 [70/100]");
        Until("Es el turno de:Heroe Lvl1");
        Assert.True(Hero.curHp < Hero.maxHp);
        Game.Run("heal 10");
        Assert.Equal(100, Hero.curHp);
        Assert.Equal(60, Hero.curMp);
    }

    [Fact]
    public void WinningGivesTheExpAndReturnsToMain()
    {
        Game.Setup();
        Run("start", "move -1 0", "wait 0.1");
        Until("Es el turno de:Heroe Lvl1");
        AssertShows(Run("attack", "wait 1.1"), "Estado: HAS GANADO!", "HP Enemigo: 0 [0/50]");
        AssertShows(Game.Run("wait 1"), "Estado: Ganas:101Exp");
        Assert.Equal(101, GameObject.Find("GameManager").GetComponent<GameManager>().exp);
        string screen = Game.Run("wait 1");
        AssertShows(screen, "Player (-10, 0) Player_IDLE", "Golem 1 (0, -10)", "Slime 2 (0, 30)");
        Assert.DoesNotContain("Slime 1", screen);
        Assert.Equal(screen.IndexOf("Golem 1"), screen.LastIndexOf("Golem 1"));
        AssertShows(Run("move 1 0", "wait 0.08", "move 0 -1", "wait 0.1"), "Nombre Heroe: Heroe Lvl2", "HP Heroe: 150 [150/150]");
        // The golem's attack (50) is below the level 2 hero's defense (60): it takes no HP and gives none.
        Until("Es el turno de:Golem Lvl1", "attack");
        Until("Es el turno de:Heroe Lvl2");
        Assert.Equal(150, Hero.curHp);
    }

    [Fact]
    public void LosingDestroysTheHeroAndLoadsNoScene()
    {
        Game.Setup();
        Run("start", "move 0 -1", "wait 0.1");
        var hero = Hero;
        Until("Estado: DERROTA!", "attack");
        string screen = Game.Run("wait 1");
        AssertShows(screen, "Estado: DERROTA!", "Golem (5, 0)");
        Assert.DoesNotContain("Heroe (", screen);
        Assert.Equal(0, hero.curHp);
        Assert.Null(GameObject.FindGameObjectWithTag("PlayerCombat"));
    }
}
