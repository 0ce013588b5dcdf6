/*
 * Builds a two-player level from GameObjects and components and drives it in the engine's place.
 * The constructor clears the shared GameObject.all registry and wires the objects together. Frame
 * sends Start, Update and FixedUpdate to active objects while keys are held. Run turns one text
 * command into a frame, a message, a switch or a move, and Print reports each body and the scene
 * flags. Objects are found by name through the indexer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The level "Game_SplitBlobs" as its scene holds it, run as the engine runs it.
/// </summary>
public class Level
{
    /// <summary>
    /// Holds the objects already sent Start. An object is added only in a frame where it is active,
    /// so an inactive one is started the first frame it is active, and one switched off and on
    /// again is not started twice.
    /// </summary>
    private readonly HashSet<GameObject> started = new HashSet<GameObject>();
    private readonly GameObject player1;

    /// <summary>
    /// When true, both bodies get an Animator and PlayerActions under the *_GameObject names. When
    /// false, each gets pA, child sprites and the two levers. Either way Player_1 starts at (-5,
    /// -3) on layer 15 and Player_2 at (5, -3) on layer 16.
    /// </summary>
    public Level(bool playerActions)
    {
        // Without the clear, an earlier Level's objects would still get Frame's messages and could
        // win the name lookup.
        GameObject.all.Clear();
        player1 = Player(playerActions ? "Player_1_GameObject" : "Player_1", 15, -5);
        GameObject player2 = Player(playerActions ? "Player_2_GameObject" : "Player_2", 16, 5);
        if (playerActions)
        {
            foreach (GameObject player in new[] { player1, player2 })
            {
                player.AddComponent<Animator>();
                player.AddComponent<PlayerActions>();
            }
        }
        else
        {
            player1.AddComponent<pA>();
            player2.AddComponent<pA>();
            GameObject boyRed = Animated("BoyRed", player1);
            GameObject boyBlue = Animated("BoyBlue", player1);
            // The girl's colour sprites become grandchildren of Player_2 through Girl, which is
            // why Print looks two levels down.
            GameObject girl = Animated("Girl", player2);
            GameObject girlRed = Make("GirlRed", 5, -3, girl);
            GameObject girlBlue = Make("GirlBlue", 5, -3, girl);
            foreach (string colour in new[] { "Red", "Blue" })
            {
                GameObject lever = Make("Hebel_" + colour, colour == "Red" ? -2 : 2, -3);
                lever.tag = colour.ToLowerInvariant();
                lever.AddComponent<SpriteRenderer>();
                Hebel_PlayerColorSwitch colorSwitch = lever.AddComponent<Hebel_PlayerColorSwitch>();
                colorSwitch.player1_boyred = boyRed;
                colorSwitch.player1_boyblue = boyBlue;
                colorSwitch.player2_girlred = girlRed;
                colorSwitch.player2_girlblue = girlBlue;
            }
        }

        // PortTrigger reads its targets by index: 0 is left (x -10), 1 right (x 10), 2 top (y 6)
        // and 3 bottom (y -6). Reordering this array changes where bodies are sent.
        GameObject[] edges = { Make("TriggerLinks", -10, 0), Make("TriggerRechts", 10, 0), Make("TriggerOben", 0, 6), Make("TriggerUnten", 0, -6) };
        foreach (GameObject edge in edges)
        {
            edge.AddComponent<Collider2D>().isTrigger = true;
            PortTrigger port = edge.AddComponent<PortTrigger>();
            port.triggerLinks = edges[0];
            port.triggerRechts = edges[1];
            port.triggerOben = edges[2];
            port.triggerUnten = edges[3];
        }
        Make("Floor", 0, -4).AddComponent<Collider2D>();

        GameObject levelObject = Make("Level", 0, 0);
        PlayerDistance distance = levelObject.AddComponent<PlayerDistance>();
        distance.p1_transform = player1.transform;
        distance.p2_transform = player2.transform;
        levelObject.AddComponent<LevelManager>();
        levelObject.AddComponent<CoinCounter>();

        GameObject menu = Make("Menu", 0, 0);
        menu.AddComponent<Start_Menu>();
        SoundIntro intro = menu.AddComponent<SoundIntro>();
        intro.source = menu.AddComponent<AudioSource>();
        intro.clip = new AudioClip();

        SwitchableObject stone = Make("Stone", 0, 0).AddComponent<SwitchableObject>();
        stone.type = "stone";
        stone.renderer = stone.gameObject.AddComponent<SpriteRenderer>();
        stone.playerSprite = new Sprite();
        // SwitchManager.player is static and starts as Player_1's SwitchableObject, typed
        // "player", so "switch Stone" has a player to trade with. Player adds that component in
        // both modes.
        SwitchManager.player = player1.GetComponent<SwitchableObject>();
        SwitchManager.player.type = "player";
    }

    /// <summary>
    /// The object of that name, active or not.
    /// </summary>
    public GameObject this[string name] => GameObject.all.FirstOrDefault(o => o.name == name);

    private static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, 0);
        made.transform.parent = parent?.transform;
        return made;
    }

    private static GameObject Player(string name, int layer, float x)
    {
        GameObject player = Make(name, x, -3);
        player.layer = layer;
        player.AddComponent<Collider2D>();
        player.AddComponent<Rigidbody2D>();
        SwitchableObject switchable = player.AddComponent<SwitchableObject>();
        switchable.groundTrigger = player.AddComponent<Collider2D>();
        switchable.groundTrigger.isTrigger = true;
        return player;
    }

    private static GameObject Animated(string name, GameObject player)
    {
        GameObject animated = Make(name, player.transform.position.x, -3, player);
        animated.AddComponent<Animation>();
        animated.AddComponent<AnimPlayer>().pA_holder = player;
        return animated;
    }

    /// <summary>
    /// One frame with these keys held: Start for objects active for the first time, then Update, then FixedUpdate.
    /// </summary>
    public void Frame(params string[] keys)
    {
        Input.Hold(keys);
        // Looping over a snapshot keeps objects that a script creates or removes from disturbing
        // the loop.
        foreach (GameObject o in GameObject.all.ToArray())
        {
            if (o.activeSelf && started.Add(o))
            {
                o.SendMessage("Start");
            }
        }
        // All Updates run before any FixedUpdate, and each pass re-checks activeSelf. An object
        // switched off during Update therefore gets no FixedUpdate, and one switched on gets
        // FixedUpdate but waits for the next frame's Start.
        foreach (string message in new[] { "Update", "FixedUpdate" })
        {
            foreach (GameObject o in GameObject.all.ToArray())
            {
                if (o.activeSelf)
                {
                    o.SendMessage(message);
                }
            }
        }
    }

    /// <summary>
    /// "keys k…" runs a frame. "hit A B", "enter A B" and "exit A B" send B a message naming A,
    /// "click A M" calls M on A, and "switch A" makes A the player. "at A x y" moves A and keeps z,
    /// so "at Player_2 -3.6 -3" gives (-3.6, -3). Unknown words, unknown names or wrong word counts
    /// reach default.
    /// </summary>
    public void Run(string line)
    {
        // A blank line gives no words, so FirstOrDefault is null and default reports the line.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        GameObject a = words.Length > 1 ? this[words[1]] : null;
        GameObject b = words.Length > 2 ? this[words[2]] : null;
        try
        {
            switch (words.FirstOrDefault())
            {
                case "keys":
                    Frame(words.Skip(1).ToArray());
                    break;
                case "hit" when a != null && b != null:
                    b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
                    break;
                case "enter" when a != null && b != null:
                    b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
                    break;
                case "exit" when a != null && b != null:
                    b.SendMessage("OnTriggerExit2D", a.GetComponent<Collider2D>());
                    break;
                case "click" when a != null && words.Length == 3:
                    a.SendMessage(words[2]);
                    break;
                case "switch" when a != null:
                    SwitchManager.Switch(a.GetComponent<SwitchableObject>());
                    break;
                case "at" when a != null && words.Length == 4:
                    // Invariant parsing reads "-3.6" with a dot under any locale. A bad number
                    // throws, and the catch reports it.
                    a.transform.position = new Vector3(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture), a.transform.position.z);
                    break;
                default:
                    Console.WriteLine("unknown command or object: " + line);
                    break;
            }
        }
        catch (Exception e)
        {
            // As the engine logs a script's exception and goes on.
            Exception thrown = e.InnerException ?? e;
            Console.WriteLine(thrown.GetType().Name + ": " + thrown.Message);
        }
    }

    /// <summary>
    /// Bodies are objects with a Rigidbody2D, here the two players. facing multiplies the body's x
    /// scale by that of its first animated child, or by 1, so Player_1 at 1 with BoyRed at 0.6
    /// prints 0.6. sprite is the last active child or grandchild, and playing falls back from
    /// Animation to Animator to "-".
    /// </summary>
    public void Print()
    {
        foreach (GameObject player in GameObject.all.Where(o => o.GetComponent<Rigidbody2D>() != null))
        {
            GameObject[] shown = GameObject.all.Where(o => o.activeSelf && (o.transform.parent == player.transform || o.transform.parent?.parent == player.transform)).ToArray();
            Animation anim = shown.Select(o => o.GetComponent<Animation>()).FirstOrDefault(c => c != null);
            Vector3 position = player.transform.position;
            float facing = player.transform.localScale.x * (anim?.transform.localScale.x ?? 1);
            Console.WriteLine(FormattableString.Invariant(
                $"{player.name}: at ({position.x:0.##}, {position.y:0.##}), velocity.y {player.GetComponent<Rigidbody2D>().velocity.y}, layer {player.layer}, facing {facing}, sprite {shown.LastOrDefault()?.name ?? "-"}, playing {anim?.playing ?? player.GetComponent<Animator>()?.state ?? "-"}"));
        }
        Console.WriteLine($"scene {SceneManager.loadedScene ?? "-"}, intro sound {(this["Menu"].GetComponent<AudioSource>().isPlaying ? "playing" : "off")}, quit {Application.hasQuit}, Stone {this["Stone"].GetComponent<SwitchableObject>().type}, {player1.name} {player1.GetComponent<SwitchableObject>().type}");
    }
}
