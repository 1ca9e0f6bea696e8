// Example host: does the engine's part for the game's scripts on the stand-in in stubs/UnityEngine.
// It builds the menu and run scenes as the inspector sets them, takes typed commands and runs frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

var game = new Game();
// The first frame sends Awake and Start to every script before any command is read.
Console.WriteLine(game.Frames(1));
// Reads until end of input, where ReadLine returns null.
for (string line; (line = Console.ReadLine()) != null;)
    Console.WriteLine(game.Do(line));

public class Game
{
    /// <summary>
    /// Game seconds per frame: "wait 0.9" runs 45 frames.
    /// </summary>
    const float FrameTime = 0.02f;
    const string Commands = "commands: coins N | scroll V | click X Y | play | swipe X1 X2 | wiper | wait S";

    public ColorManager colorManager;
    public AdInitializer adInitializer;
    public GameObject player;
    Text coinsText;
    Image background;
    WiperHandle wiperHandle;

    /// <summary>Loads the menu scene; no frame has run yet.</summary>
    public Game()
    {
        // Makes float parsing and the printed numbers use '.' on any machine locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        colorManager = new GameObject().AddComponent<ColorManager>();
        colorManager.mScrollbar = new Scrollbar();
        colorManager.BGs = new[] { new Image(), new Image() };
        // The status line reports this image's colour, the first menu background, until LoadRun
        // points it at the run scene's background.
        background = colorManager.BGs[0];
        colorManager.trainIcon = new Image();
        colorManager.trainICONS = new[] { "train1", "train2", "train3" }.Select(n => new Sprite { name = n }).ToArray();
        colorManager.first = new Color(1, 1, 0);
        colorManager.second = new Color(0, 1, 0);
        colorManager.third = new Color(0, 0, 1);
        colorManager.valueOne = 0.1f;
        colorManager.valueTwo = 0.4f;
        colorManager.valueThree = 0.7f;
        // The chained assignment gives CoinsUpdate.TotalCoins and coinsText the same Text, so the
        // status shows what the script writes there.
        coinsText = new GameObject().AddComponent<CoinsUpdate>().TotalCoins = new Text();
        adInitializer = new GameObject().AddComponent<AdInitializer>();
        adInitializer.gameId = "1234567";
        new GameObject().AddComponent<UnityAdsRewardedButton>().zoneId = "";
    }

    /// <summary>
    /// Builds the run scene; it is only called from "play", after the menu has been unloaded.
    /// </summary>
    void LoadRun()
    {
        var controller = new GameObject().AddComponent<GamePlayController>();
        new GameObject().AddComponent<FuelDecreasing>().GamePlayControllerScript = controller;
        player = new GameObject { tag = "Player" };
        player.transform.position = new Vector3(0, 0.25f, 0);
        var swipe = new GameObject().AddComponent<SwipeManagement>();
        swipe.Player = player;
        // The x position of each lane, indexed 0 to 2; the tests expect lane 2 at x 3.
        swipe.positions = new float[] { -3, 0, 3 };
        swipe.minSwipeDistX = 50;
        // Keeps the first of the ColorChanger's two new backgrounds as the image the run status
        // reports.
        background = (new GameObject().AddComponent<ColorChanger>().BGs = new[] { new Image(), new Image() })[0];
        wiperHandle = new GameObject().AddComponent<WiperHandle>();
        wiperHandle.LeftWiper = new GameObject { tag = "WiperLeft" }.AddComponent<Animator>();
        wiperHandle.RightWiper = new GameObject { tag = "WiperRight" }.AddComponent<Animator>();
    }

    /// <summary>Runs one typed command and returns the status line, or the list of commands.</summary>
    public string Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Any word that is not a number becomes NaN, so one bad argument, as in "scroll x", makes
        // the whole line return the command list.
        var numbers = words.Skip(1).Select(w => float.TryParse(w, out var n) ? n : float.NaN).ToArray();
        if (numbers.Any(float.IsNaN))
            return Commands;
        // onMenu uses Object's bool conversion, which is true until Unload marks colorManager
        // destroyed; an empty line gives a null first word and falls to default.
        switch ((words.FirstOrDefault(), numbers.Length, onMenu: (bool)colorManager))
        {
            // The guard rejects fractions: "coins 1.5" falls to default.
            case ("coins", 1, true) when numbers[0] == (int)numbers[0]:
                PlayerPrefs.SetInt("BusTotalCoins", (int)numbers[0]);
                return Frames(1);
            case ("scroll", 1, true):
                colorManager.mScrollbar.value = numbers[0];
                return Frames(1);
            case ("click", 2, true):
                GUI.click = new Vector2(numbers[0], numbers[1]);
                return Frames(1);
            case ("play", 0, true):
                // Unloading first destroys the menu objects and drops their pending invokes, so
                // the run scene starts with none of them.
                Engine.Unload();
                LoadRun();
                return Frames(1);
            case ("swipe", 2, false):
                // A swipe spans two frames: touch begins at x1, then ends at x2 one frame later,
                // both at y 300.
                Input.touches = new[] { new Touch { position = new Vector2(numbers[0], 300), phase = TouchPhase.Began } };
                Frames(1);
                Input.touches = new[] { new Touch { position = new Vector2(numbers[1], 300), phase = TouchPhase.Ended } };
                return Frames(1);
            case ("wiper", 0, false):
                wiperHandle.WiperButtonOnClick();
                return Frames(1);
            case ("wait", 1, _):
                // Math.Round rounds half to even; a negative wait gives a negative count and runs
                // no frame.
                return Frames((int)Math.Round(numbers[0] / FrameTime));
            default:
                return Commands;
        }
    }

    /// <summary>
    /// Frames(0) only reads the status, without running a frame.
    /// </summary>
    public string Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(FrameTime);
        var c = background.color;
        // The bool conversion on colorManager picks the menu line while the menu is loaded and the
        // run line after "play".
        return colorManager
            ? $"menu: coins {coinsText.text} | colour {c.r} {c.g} {c.b} | icon {(colorManager.trainIcon.sprite?.name ?? "none")} | ad button {GUI.lastLabel}"
            : $"run: lane {GamePlayController.SWIPE_POS} | x {player.transform.position.x} | fuel {GamePlayController.collectedCoinsCounts}"
              + $" | colour {c.r} {c.g} {c.b} | wipers {(wiperHandle.LeftWiper.enabled && wiperHandle.RightWiper.enabled ? "on" : "off")} | time scale {Time.timeScale}";
    }
}
