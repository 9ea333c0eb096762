/*
 * xUnit tests drive a Level through its text commands and check the player's body, animator
 * parameters, played sounds, shown texts and the loaded scene. xUnit makes a new class instance
 * for each test, so each test starts from a fresh Level. Some tests go past the commands, sending
 * messages straight to objects or changing fields, to reach cases no command can.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Input, Time and SceneManager are static in the stand-in, so these stay in one class and run in turn.
public class JobTests
{
    private readonly Level level = new Level();

    private GameObject Object(string name) => level.objects[name];
    /// <summary>
    /// Counts every jump clip since the level began, because the played list is never cleared.
    /// </summary>
    private int JumpsPlayed => level.sounds.played.Count(clip => clip.name == "jump");

    private void Run(params string[] commands)
    {
        foreach (var command in commands)
        {
            // A result equal to Usage means the command was rejected, so a mistyped command fails
            // the test instead of doing nothing.
            Assert.NotEqual(Level.Usage, level.Run(command));
        }
    }

    [Fact]
    public void RunsLeftAndRightAndStops()
    {
        Run("right");
        Assert.Equal(6, level.body.velocity.x);
        Assert.Equal(true, level.animator.parameters["isMoving"]);
        Run("left");
        // Velocity is set, not added: left right after right gives -6, not 0.
        Assert.Equal(-6, level.body.velocity.x);
        Assert.Equal(-1f, level.animator.parameters["MoveX"]);
        Run("stop");
        Assert.Equal(0, level.body.velocity.x);
        Assert.Equal(false, level.animator.parameters["isMoving"]);
    }

    [Fact]
    public void JumpsFromTheGroundThenOnceInTheAir()
    {
        Run("land", "jump");
        Assert.True(level.player.isGrounded);
        Assert.Equal(false, level.animator.parameters["isJumping"]);
        // There is no gravity, so the 12 from the ground jump stays until another jump changes it.
        Assert.Equal(12, level.body.velocity.y);
        Run("leave");
        Assert.False(level.player.isGrounded);
        Assert.Equal(true, level.animator.parameters["isJumping"]);
        Run("jump", "jump");
        // From 12, two presses in the air end at 24 with two jump sounds in all: one air jump is
        // taken, and the second press does nothing.
        Assert.Equal(24, level.body.velocity.y);
        Assert.Equal(2, JumpsPlayed);
    }

    [Fact]
    public void AGroundedJumpRefillsTheAirJumps()
    {
        // Trace: leave then jump uses the air jump (1 sound), land then jump jumps from the ground
        // (2), and leave then jump takes an air jump again (3).
        Run("land", "leave", "jump", "land", "jump", "leave", "jump");
        Assert.Equal(3, JumpsPlayed);
    }

    [Fact]
    public void LosesAtTheHazardAndStopsTheInput()
    {
        Run("touch hazard");
        var text = Object("lost text").GetComponent<Text>();
        Assert.True(Object("lost text").activeSelf);
        Assert.Equal("Oh no! We lost Ruckus...", text.text);
        Assert.Equal(Color.red, text.color);
        Assert.Equal("lost", level.music.clip.name);
        Assert.True(level.music.isPlaying);
        Assert.Equal(true, level.animator.parameters["isDead"]);
        Assert.False(level.player.enabled);
        Run("right");
        // Run still accepts "right", but the disabled player gets no Update, so velocity stays 0.
        Assert.Equal(0, level.body.velocity.x);
    }

    [Fact]
    public void HazardsIgnoreALostPlayerAndOtherColliders()
    {
        // Colliders on new objects are not the player's, so neither object reacts.
        Object("hazard").SendMessage("OnTriggerEnter2D", new GameObject().AddComponent<Collider2D>());
        Object("opossum").SendMessage("OnTriggerEnter2D", new GameObject().AddComponent<Collider2D>());
        Assert.False(Object("lost text").activeSelf);
        Run("touch hazard");
        // Clearing the clip makes any repeated loss visible: if a later touch set it again, it
        // would no longer be null.
        level.music.clip = null;
        Run("touch hazard", "touch opossum");
        Assert.Null(level.music.clip);
    }

    [Fact]
    public void TheOpossumWalksTurnsAfterSecondsPerTurnAndEndsTheRun()
    {
        Run("wait 1.5");
        // At 3 units a second, 1.5 s puts the opossum at 4.5.
        Assert.Equal(4.5f, Object("opossum").transform.position.x);
        Assert.Equal(false, level.opossumAnimator.parameters["DirectionIsLeft"]);
        Run("wait 1");
        // The 1 s frame passes the 2 s turn, and the whole second is walked left: 4.5 - 3 = 1.5.
        Assert.Equal(1.5f, Object("opossum").transform.position.x);
        Assert.Equal(true, level.opossumAnimator.parameters["DirectionIsLeft"]);
        Run("touch opossum");
        Assert.Equal("Oh no! We lost Ruckus...", Object("lost text").GetComponent<Text>().text);
        Assert.Equal("lost", level.music.clip.name);
        Assert.False(level.player.enabled);
    }

    [Fact]
    public void WinsAtTheMushrooms()
    {
        // Moving right first means the false isMoving check below shows that the win reset the
        // animator.
        Run("right", "touch mushrooms");
        var text = Object("win text").GetComponent<Text>();
        Assert.True(Object("win text").activeSelf);
        Assert.Equal("Huurah! You helped Ruckus find his mushrooms", text.text);
        Assert.Equal(Color.blue, text.color);
        Assert.True(Object("next button").activeSelf);
        Assert.Equal("won", level.sounds.played.Last().name);
        Assert.Equal(false, level.animator.parameters["isMoving"]);
        Assert.Equal(false, level.animator.parameters["isJumping"]);
        Assert.False(level.player.enabled);
    }

    [Fact]
    public void FinishesTheGame()
    {
        Run("touch final");
        Assert.True(Object("finish text").activeSelf);
        Assert.True(Object("restart button").activeSelf);
        Assert.Equal("won", level.sounds.played.Last().name);
        Assert.False(level.player.enabled);
    }

    [Fact]
    public void TheLastLevelHasNoNextOrRestartButton()
    {
        // With both buttons gone, the test expects one log line and no exception.
        level.shrooms.nextButton = null;
        level.final.restartButton = null;
        var log = new StringWriter();
        var console = Console.Out;
        // Debug.Log here writes to Console, so redirecting it captures the message. Run's report
        // is returned, not printed, so the message is the only line written.
        Console.SetOut(log);
        try
        {
            Run("touch mushrooms");
            // The final level is a scene of its own, with a player in play again.
            level.player.enabled = true;
            Run("touch final");
        }
        finally
        {
            // Restored in finally, so later tests still write to the real console even if this one
            // fails.
            Console.SetOut(console);
        }
        Assert.Equal("No next level available", log.ToString().Trim());
        Assert.True(Object("finish text").activeSelf);
    }

    [Fact]
    public void AButtonLoadsItsScene()
    {
        Run("click Level2");
        // SceneManager here only records the name it was asked for.
        Assert.Equal("Level2", SceneManager.loadedScene);
    }

    [Fact]
    public void TheSimplifiedControllerJumpsOnEveryPressAndKeepsItsVelocity()
    {
        Run("right", "jump", "jump", "stop");
        Assert.Equal(6, level.tempBody.velocity.x);
        // Two presses give 16, and the x velocity of 6 stays after stop.
        Assert.Equal(16, level.tempBody.velocity.y);
    }
}
