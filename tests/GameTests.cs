/*
 * Checks the level's scripts through Level and Program. xUnit makes a new instance per test, so
 * each test gets a fresh pA-layout Level and reset scene and quit flags, while the PlayerActions
 * tests build Level(true). Tests hold keys for frames, send commands through Run, and assert
 * positions, velocities, layers, active flags, animations and scenes.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    private readonly Level level = new Level(false);

    public GameTests()
    {
        // These statics survive earlier tests, which may have loaded a scene or quit.
        SceneManager.loadedScene = null;
        Application.hasQuit = false;
    }

    private static void AssertAt(GameObject o, double x, double y)
    {
        Assert.Equal(x, o.transform.position.x, 3);
        Assert.Equal(y, o.transform.position.y, 3);
    }

    private static float VelocityY(GameObject o)
    {
        return o.GetComponent<Rigidbody2D>().velocity.y;
    }

    // The example, as its users start it.

    [Fact]
    public void ExampleRunsTypedCommandsAndGoesOnPastBadOnes()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader("keys d\nfly\nswitch Floor\nkeys escape\n"));
        // With no arguments the program builds the pA layout. "keys d" moves Player_1 0.16, from
        // -5 to -4.84, with facing 1 × 0.6. "fly" is unknown, "switch Floor" fails without ending
        // the loop, and escape loads the start menu.
        typeof(Level).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        string text = output.ToString();
        Assert.Contains("Player_1: at (-4.84, -3), velocity.y 0, layer 15, facing 0.6, sprite BoyRed, playing RedBoyRunning", text);
        Assert.Contains("unknown command or object: fly", text);
        Assert.Contains("NullReferenceException", text);
        Assert.Contains("scene Start_Menü", text);
    }

    // pA

    [Fact]
    public void PlayerOneRunsAndJumpsOnceAKeyPressWhileGrounded()
    {
        GameObject player = level["Player_1"];
        level.Frame("d");
        AssertAt(player, -4.84, -3);
        // Entering the floor grounds Player_1. Holding w for two frames jumps once, to 17; after a
        // frame without w, a fresh press adds 17 more, giving 34.
        level.Run("enter Floor Player_1");
        level.Frame("w");
        level.Frame("w");
        Assert.Equal(17, VelocityY(player));
        level.Frame();
        level.Frame("w");
        Assert.Equal(34, VelocityY(player));
    }

    [Fact]
    public void PlayerDoesNotJumpInTheAirOrOnATriggerCollider()
    {
        GameObject player = level["Player_1"];
        level.Frame("w");
        level.Run("enter Floor Player_1");
        // Entering then leaving the floor ungrounds the player, and the top edge's trigger
        // collider does not ground it, so velocity stays 0.
        level.Run("exit Floor Player_1");
        level.Run("enter TriggerOben Player_1");
        level.Frame();
        level.Frame("w");
        Assert.Equal(0, VelocityY(player));
    }

    [Fact]
    public void PlayerTwoRunsAndJumpsOnTheArrowKeysOnly()
    {
        GameObject player = level["Player_2"];
        level.Run("enter Floor Player_2");
        // WASD leaves Player_2 where it is, while the arrows move it 0.16 left and jump 17.
        level.Frame("d", "w");
        AssertAt(player, 5, -3);
        Assert.Equal(0, VelocityY(player));
        level.Frame("left", "up");
        AssertAt(player, 4.84, -3);
        Assert.Equal(17, VelocityY(player));
    }

    // AnimPlayer

    [Fact]
    public void BoyPlaysHisClipsAndFacesByHisOwnScale()
    {
        GameObject boy = level["BoyRed"];
        // BoyRed's own scale is 0.6 facing right and -0.6 facing left, and no keys plays idle. In
        // the frame after a jump, d leaves him at -0.6 while RedBoyJump plays.
        level.Frame("d");
        Assert.Equal(("RedBoyRunning", 0.6f), (boy.GetComponent<Animation>().playing, boy.transform.localScale.x));
        level.Frame("a");
        Assert.Equal(("RedBoyRunning", -0.6f), (boy.GetComponent<Animation>().playing, boy.transform.localScale.x));
        level.Frame();
        Assert.Equal("RedBoyIdle", boy.GetComponent<Animation>().playing);
        level.Run("enter Floor Player_1");
        level.Frame("w");
        level.Frame("w", "d");
        Assert.Equal(("RedBoyJump", -0.6f), (boy.GetComponent<Animation>().playing, boy.transform.localScale.x));
    }

    [Fact]
    public void GirlPlaysHerClipsAndFlipsHerParent()
    {
        Animation girl = level["Girl"].GetComponent<Animation>();
        Transform player = level["Player_2"].transform;
        // The girl flips Player_2 instead, the other way round: right gives -1 and left gives 1.
        level.Frame("right");
        Assert.Equal(("Running", -1f), (girl.playing, player.localScale.x));
        level.Frame("left");
        Assert.Equal(("Running", 1f), (girl.playing, player.localScale.x));
        level.Frame();
        Assert.Equal("Idle", girl.playing);
        level.Run("enter Floor Player_2");
        level.Frame("up");
        level.Frame("up", "right");
        Assert.Equal(("Jump", 1f), (girl.playing, player.localScale.x));
    }

    // PlayerActions

    [Fact]
    public void PlayerActionsRunsJumpsFacesAndAnimates()
    {
        Level actions = new Level(true);
        GameObject player = actions["Player_1_GameObject"];
        actions.Run("enter Floor Player_1_GameObject");
        actions.Frame("w", "a");
        AssertAt(player, -5.16, -3);
        Assert.Equal((17f, -1f), (VelocityY(player), player.transform.localScale.x));
        // Each fresh w press adds 17 (17, 34, 51) and sets the jump state, and a keyless frame
        // returns to Idle.
        actions.Frame();
        actions.Frame("w");
        Assert.Equal("New BoyRedJump", player.GetComponent<Animator>().state);
        actions.Frame();
        Assert.Equal("Idle", player.GetComponent<Animator>().state);
        actions.Frame("w", "d");
        Assert.Equal((51f, 1f), (VelocityY(player), player.transform.localScale.x));
        Assert.Equal("New BoyRedJump", player.GetComponent<Animator>().state);
    }

    [Fact]
    public void PlayerActionsSecondPlayerFacesTheWayItMoves()
    {
        Level actions = new Level(true);
        GameObject player = actions["Player_2_GameObject"];
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // Unlike the girl, PlayerActions faces the way it moves, and it writes its animation-state
        // call to the console.
        actions.Frame("left");
        AssertAt(player, 4.84, -3);
        Assert.Equal(-1, player.transform.localScale.x);
        Assert.Contains("ChangeAnimationState(PLAYER_IDLE)", output.ToString());
        actions.Frame();
        Assert.Equal("Idle", player.GetComponent<Animator>().state);
    }

    // Hebel_PlayerColorSwitch

    [Fact]
    public void LeversSwapBothPlayersColoursOnlyForTheirOwnColour()
    {
        level.Frame();
        AssertBoyIsRed(true);
        // A lever swaps both players only when its hitter wears the lever's colour. At first the
        // boy is red and the girl blue, so Player_1 on Blue and Player_2 on Red do nothing, while
        // Player_1 on Red swaps them. Each later hit matches and swaps again.
        level.Run("hit Player_1 Hebel_Blue");
        level.Run("hit Player_2 Hebel_Red");
        AssertBoyIsRed(true);
        level.Run("hit Player_1 Hebel_Red");
        AssertBoyIsRed(false);
        level.Run("hit Player_1 Hebel_Blue");
        AssertBoyIsRed(true);
        level.Run("hit Player_2 Hebel_Blue");
        AssertBoyIsRed(false);
        level.Run("hit Player_2 Hebel_Red");
        AssertBoyIsRed(true);
    }

    private void AssertBoyIsRed(bool boyIsRed)
    {
        Assert.Equal(boyIsRed ? (15, 16) : (16, 15), (level["Player_1"].layer, level["Player_2"].layer));
        Assert.Equal((boyIsRed, !boyIsRed), (level["BoyRed"].activeSelf, level["BoyBlue"].activeSelf));
        Assert.Equal((!boyIsRed, boyIsRed), (level["GirlRed"].activeSelf, level["GirlBlue"].activeSelf));
    }

    // PortTrigger

    [Fact]
    public void EdgesWrapABodyToTheOtherSideButNotATrigger()
    {
        GameObject player = level["Player_1"];
        // Left puts Player_1 at x 8.15 and right at -8.15; top moves y from -3 to -1.65 and bottom
        // to 1.65.
        level.Run("enter Player_1 TriggerLinks");
        AssertAt(player, 8.15, -3);
        level.Run("enter Player_1 TriggerRechts");
        AssertAt(player, -8.15, -3);
        level.Run("enter Player_1 TriggerOben");
        AssertAt(player, -8.15, -1.65);
        level.Run("enter Player_1 TriggerUnten");
        AssertAt(player, -8.15, 1.65);
        // The trigger collider groundTrigger is not wrapped.
        level["TriggerLinks"].SendMessage("OnTriggerEnter2D", player.GetComponent<SwitchableObject>().groundTrigger);
        AssertAt(player, -8.15, 1.65);
    }

    // PlayerDistance

    [Fact]
    public void PlayersWinOnlyWhenCloserThanOneAndAHalf()
    {
        // Player_1 stays at x -5. Player_2 at -3.5 is 1.5 away and nothing loads, while at -3.6 it
        // is 1.4 away and Winning_Scene loads, so the distance must be strictly below 1.5.
        level.Run("at Player_2 -3.5 -3");
        level.Frame();
        Assert.Null(SceneManager.loadedScene);
        level.Run("at Player_2 -3.6 -3");
        level.Frame();
        Assert.Equal("Winning_Scene", SceneManager.loadedScene);
    }

    // LevelManager

    [Fact]
    public void LevelManagerLoadsItsScenesAndQuits()
    {
        level.Frame("escape");
        Assert.Equal("Start_Menü", SceneManager.loadedScene);
        foreach ((string button, string scene) in new[] { ("LoadOptions", "Options"), ("LoadMainMenu", "Start_Menü"), ("LoadInfo", "Info"), ("LoadLevelMenu", "Start_Menü"),
            ("LoadLevel1", "Level_1"), ("LoadLevel2", "Level_2"), ("LoadLevel3", "Level_3"), ("LoadWinning", "Winning_Scene") })
        {
            level.Run("click Level " + button);
            Assert.Equal(scene, SceneManager.loadedScene);
        }
        level.Run("click Level QuitGame");
        Assert.True(Application.hasQuit);
    }

    // Start_Menu

    [Fact]
    public void StartMenuPlaysTheGameAndQuits()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        level.Run("click Menu PlayGame");
        Assert.Equal("Game_SplitBlobs", SceneManager.loadedScene);
        level.Run("click Menu QuitGame");
        Assert.Equal("QUIT!", output.ToString().Trim());
        Assert.True(Application.hasQuit);
    }

    // SoundIntro

    [Fact]
    public void IntroPlaysTheClipItWasGiven()
    {
        level.Frame();
        level.Run("click Menu Reproduce");
        AudioSource source = level["Menu"].GetComponent<AudioSource>();
        Assert.Same(level["Menu"].GetComponent<SoundIntro>().clip, source.clip);
        Assert.True(source.isPlaying);
    }

    // CoinCounter

    [Fact]
    public void FirstCounterIsTheInstanceAndKeepsTheScore()
    {
        // instance is static and may still hold an earlier test's counter. The second counter,
        // started in the next frame, leaves the first as instance. The private score is read by
        // reflection: 5 - 2 = 3.
        CoinCounter.instance = null;
        level.Frame();
        CoinCounter first = level["Level"].GetComponent<CoinCounter>();
        new GameObject("Coins").AddComponent<CoinCounter>();
        level.Frame();
        Assert.Same(first, CoinCounter.instance);
        first.ChangeScore(5);
        first.ChangeScore(-2);
        Assert.Equal(3, typeof(CoinCounter).GetField("coins_score", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(first));
    }

    // SwitchManager

    [Fact]
    public void SwitchMakesTheClickedObjectThePlayer()
    {
        SwitchableObject stone = level["Stone"].GetComponent<SwitchableObject>();
        // The stone takes the player sprite, the two types trade, and the stone becomes the static
        // player.
        level.Run("switch Stone");
        Assert.Same(stone.playerSprite, stone.renderer.sprite);
        Assert.Equal(("player", "stone"), (stone.type, level["Player_1"].GetComponent<SwitchableObject>().type));
        Assert.Same(stone, SwitchManager.player);
    }
}
