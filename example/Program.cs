// The host's part, which the Unity engine does in a real build: builds one level's objects, wires
// them as the scripts' public fields say, sends Awake and Start, then runs one frame per command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// One Level serves the whole input: each line read is one frame, and its state report or the usage
// text is printed; the loop ends when standard input closes.
var level = new Level();
for (string line; (line = Console.ReadLine()) != null;)
{
    Console.WriteLine(level.Run(line));
}

/// <summary>
/// Holds one level's objects by name, plus direct references that Run's report and the tests read.
/// Input and SceneManager keep static state that outlives any single level, so the constructor
/// resets it first.
/// </summary>
public class Level
{
    /// <summary>
    /// Run returns this for a command it rejects, before any Update runs, so no frame passes for a
    /// bad command.
    /// </summary>
    public const string Usage = "commands: left, right, stop, jump, wait SECONDS, land, leave, touch hazard|opossum|mushrooms|final, click SCENE";
    /// <summary>
    /// Keyed by the name given to Make. Run's report scans these names for the " text" and "
    /// button" endings to find what is shown.
    /// </summary>
    public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    public readonly PlayerController player;
    public readonly Rigidbody2D body, tempBody;
    public readonly Animator animator, opossumAnimator;
    public readonly AudioSource sounds, music;
    public readonly ShroomsTrigger shrooms;
    public readonly FinalLevelShroomController final;
    private readonly ButtonHandler buttons;
    /// <summary>
    /// Only these get Update in Run. All other scripts get just Awake, Start and the messages that
    /// commands send.
    /// </summary>
    private readonly MonoBehaviour[] scripts;

    public Level()
    {
        // A held axis from an earlier Level would otherwise leak into this one. Buttons need no
        // reset here because Run clears them every frame.
        Input.axes.Clear();
        SceneManager.loadedScene = null;
        var lostText = Make("lost text");
        var winText = Make("win text");
        var finishText = Make("finish text");
        finishText.GetComponent<Text>().text = "You finished the game!";
        finishText.GetComponent<Text>().color = new Color(0, 0, 0, 1);
        music = Make("music").AddComponent<AudioSource>();
        music.clip = Clip("level music");
        // The report prints the music's clip name, so it starts as "level music".
        music.Play();

        var playerObject = Make("player");
        body = playerObject.AddComponent<Rigidbody2D>();
        playerObject.AddComponent<Collider2D>();
        sounds = playerObject.AddComponent<AudioSource>();
        animator = playerObject.AddComponent<Animator>();
        player = playerObject.AddComponent<PlayerController>();
        // The fields a scene would fill in are set before Awake is sent, because AddComponent
        // sends no Awake.
        player.jumps = 1;
        player.animator = animator;
        player.backgroundMusicObject = music.gameObject;
        player.jumpSound = Clip("jump");
        player.wonSound = Clip("won");
        player.lostSound = Clip("lost");
        var feet = Make("feet");
        // The land and leave commands send their collision messages to this child object, not to
        // the player itself.
        feet.transform.parent = playerObject.transform;
        feet.AddComponent<GroundCheck>();

        Make("hazard").AddComponent<DamageZone>().lostText = lostText;
        var opossum = Make("opossum");
        opossumAnimator = opossum.AddComponent<Animator>();
        var opossumController = opossum.AddComponent<OpossumController>();
        opossumController.lostText = lostText;
        opossumController.secondsPerTurn = 2;
        shrooms = Make("mushrooms").AddComponent<ShroomsTrigger>();
        shrooms.winText = winText;
        shrooms.nextButton = Make("next button");
        final = Make("final").AddComponent<FinalLevelShroomController>();
        final.gameFinishText = finishText;
        final.restartButton = Make("restart button");
        buttons = Make("buttons").AddComponent<ButtonHandler>();
        var temp = Make("temp");
        tempBody = temp.AddComponent<Rigidbody2D>();
        // Update goes to these in this order each frame: the player, the opossum's controller,
        // then TempPC on the temp object's own body.
        scripts = new MonoBehaviour[] { player, opossumController, temp.AddComponent<TempPC>() };

        // These start hidden, before Awake and Start run, so only a script's SetActive(true) makes
        // them appear in the report.
        foreach (var hidden in new[] { lostText, winText, finishText, shrooms.nextButton, final.restartButton })
        {
            hidden.SetActive(false);
        }
        // Every object gets Awake before any object gets Start. SendMessage reaches each
        // component, and one that lacks the method is skipped.
        foreach (var message in new[] { "Awake", "Start" })
        {
            foreach (var item in objects.Values)
            {
                item.SendMessage(message);
            }
        }
    }

    private GameObject Make(string name)
    {
        var item = new GameObject();
        // Only names ending in " text" get a Text, so the report can show their words and colour;
        // buttons are reported by name alone.
        if (name.EndsWith(" text"))
        {
            item.AddComponent<Text>();
        }
        objects[name] = item;
        return item;
    }

    /// <summary>
    /// Clips are just names, and the report prints those names.
    /// </summary>
    private static AudioClip Clip(string name) => new AudioClip { name = name };

    // One frame: the command's input or message, then Update to every enabled script.
    public string Run(string command)
    {
        // For example, "wait 0.5" gives the argument "0.5", and any further words are ignored. An
        // empty line gives no first word, which falls to the default case and returns Usage.
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var argument = words.Length > 1 ? words[1] : "";
        // A jump press lasts one frame, but an axis keeps its value until the next left, right or
        // stop.
        Input.buttonsDown.Clear();
        Time.deltaTime = 1 / 60f;
        switch (words.FirstOrDefault())
        {
            case "left": Input.axes["Horizontal"] = -1; break;
            case "right": Input.axes["Horizontal"] = 1; break;
            case "stop": Input.axes["Horizontal"] = 0; break;
            case "jump": Input.buttonsDown.Add("Jump"); break;
            // The invariant culture makes "1.5" parse the same everywhere. Text that does not
            // parse falls to the default case.
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                Time.deltaTime = seconds; break;
            case "land": objects["feet"].SendMessage("OnCollisionEnter2D", new Collision2D()); break;
            case "leave": objects["feet"].SendMessage("OnCollisionExit2D", new Collision2D()); break;
            // The object is handed the player's collider, as if the player had walked into it; an
            // unknown name gives Usage.
            case "touch" when objects.ContainsKey(argument):
                objects[argument].SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>()); break;
            case "click" when argument != "": buttons.SceneLoader(argument); break;
            default: return Usage;
        }
        // Update comes after the command's input or message. A script disabled by that message
        // gets no Update in the same frame.
        foreach (var script in scripts.Where(script => script.enabled))
        {
            script.gameObject.SendMessage("Update");
        }
        // An active text shows its quoted words and colour, and an active button shows its name.
        var shown = objects.Where(item => item.Key.EndsWith(" text") || item.Key.EndsWith(" button"))
            .Where(item => item.Value.activeSelf)
            .Select(item => item.Value.GetComponent<Text>() is Text text ? $"\"{text.text}\" in {text.color}" : item.Key);
        // The played list is never cleared, so sounds lists every clip since the level began. No
        // scene loaded prints as nothing.
        return $"player {(player.enabled ? "playing" : "disabled")} velocity {body.velocity} grounded {player.isGrounded}"
            + $" | animator {Parameters(animator)} | sounds {string.Join(" ", sounds.played.Select(clip => clip.name))}"
            + $" | music {music.clip?.name} | TempPC velocity {tempBody.velocity}"
            + $" | opossum x {objects["opossum"].transform.position.x} {Parameters(opossumAnimator)}"
            + $" | shown {string.Join(", ", shown)} | scene {SceneManager.loadedScene}";
    }

    /// <summary>
    /// Parameters print in the order they were first set, with bools shown as True or False.
    /// </summary>
    private static string Parameters(Animator of) => string.Join(" ", of.parameters.Select(item => $"{item.Key}={item.Value}"));
}
