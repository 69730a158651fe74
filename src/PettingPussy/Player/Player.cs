// The player does Unity's part: it builds the game scene from code (the scene file is not in the
// repository), runs its frames and turns typed commands into touches and button presses.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Fixed frame length of 1/30 s; every command runs whole frames of this size, and wait
    /// converts seconds into a count of them.
    /// </summary>
    const float Step = 1f / 30f;

    /// <summary>
    /// References kept from the last BuildGame so Status can read the scene; each build of the Game
    /// scene reassigns all of them.
    /// </summary>
    static Text score, hiScore, title;
    static GameObject angryEyes, happyEyes, hearts, letGo, tutorial, pausePanel, gameOverPanel;
    static Animator cameraAnimator;
    static Image hand;
    static SafeModeSystem safeMode;
    static pawsLink adopt;

    /// <summary>
    /// Reads commands from standard input until it ends and prints the status line each one
    /// returns.
    /// </summary>
    public static void Main()
    {
        Load();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static void Load()
    {
        // Invariant culture makes float.TryParse accept '.' decimals and makes the status print
        // numbers with '.', whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Input.touches = new Touch[0];
        SceneManager.Register("Game", BuildGame);
        SceneManager.LoadScene("Game");
        // LoadScene only marks the scene pending, so this first frame is what builds it, wakes its
        // components and runs their Start and Update once.
        Engine.Frame(Step);
    }

    public static string Run(string command)
    {
        // Every accepted command advances one frame unless it is a wait.
        int frames = 1;
        switch (command.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Replaces all touches with one at (x, y), so a second touch moves the finger instead
            // of adding one; unparsable coordinates fall through to the default branch.
            case ["touch", string x, string y] when float.TryParse(x, out float touchX) && float.TryParse(y, out float touchY):
                Input.touches = new[] { new Touch { position = new Vector2(touchX, touchY) } };
                break;
            case ["release"]:
                Input.touches = new Touch[0];
                break;
            case ["wait", string s] when float.TryParse(s, out float seconds):
                // Rounds to whole frames: wait 0.3 gives 0.3 / (1/30) = 9 frames, while wait 0 or
                // a negative wait runs none and only reports the status.
                frames = (int)MathF.Round(seconds / Step);
                break;
            case ["pause"]:
                PauseSystem.Instance.Pause();
                break;
            case ["unpause"]:
                PauseSystem.Instance.Unpause();
                break;
            case ["retry"]:
                PauseSystem.Instance.Retry();
                break;
            case ["adopt"]:
                adopt.gotolink();
                break;
            // Only on and off are accepted; safe maybe reaches the default branch.
            case ["safe", string value] when value is "on" or "off":
                safeMode.SafeModeOn = value == "on";
                break;
            default:
                // Unknown commands return at once without advancing a frame.
                return "unknown command: " + command;
        }
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(Step);
        }
        return Status();
    }

    static string Status()
    {
        string eyes = angryEyes.activeSelf ? "angry" : happyEyes.activeSelf ? "happy" : "normal";
        Vector3 finger = hand.transform.position;
        // reward is on while an active object named Reward(Clone) exists, the name Instantiate
        // gives copies of the Reward asset; hand shows the position only while the hand image is
        // exactly white, and off otherwise.
        return $"score={score.text} hiscore=\"{hiScore.text}\" eyes={eyes} hearts={OnOff(hearts.activeSelf)}"
            + $" letgo={OnOff(letGo.activeSelf)} tutorial={OnOff(tutorial.activeSelf)} reward={OnOff(GameObject.Find("Reward(Clone)"))}"
            + $" paused={OnOff(pausePanel.activeSelf)} gameover={OnOff(gameOverPanel.activeSelf)} dead={OnOff(cameraAnimator.GetBool("dead"))}"
            + $" hand={(hand.color.Equals(Color.white) ? finger.x + "," + finger.y : "off")} text=\"{title.text}\""
            + $" countdown={CountdownSystem.Instance.CountdownTimer:0.00}";
    }

    static string OnOff(bool on) => on ? "on" : "off";

    // The game scene, as the Unity scene holds it: objects, their serialized fields and the events' listeners.
    static void BuildGame()
    {
        GameObject systems = new GameObject("Systems");
        CatMoodSystem catMood = systems.AddComponent<CatMoodSystem>();
        // Set writes serialized fields by name through reflection, private ones included.
        Set(catMood, "baseHoldForSeconds", 3f);
        systems.AddComponent<CountdownSystem>();
        ScoreSystem scoreSystem = systems.AddComponent<ScoreSystem>();
        GameOverSystem gameOverSystem = systems.AddComponent<GameOverSystem>();
        PauseSystem pauseSystem = systems.AddComponent<PauseSystem>();
        TouchControls touchControls = systems.AddComponent<TouchControls>();
        // The zone spans x from 140 up to 940 and y from 400 up to 1300, so a touch at (100, 800)
        // falls outside and one at (500, 800) inside.
        Set(touchControls, "touchZone", new Rect(140f, 400f, 800f, 900f));
        safeMode = new GameObject("SafeMode").AddComponent<SafeModeSystem>();

        GameObject cat = new GameObject("Cat");
        PettingSystem petting = cat.AddComponent<PettingSystem>();
        cameraAnimator = new GameObject("Camera").AddComponent<Animator>();
        Set(petting, "maxTimeIntervalBetweenTouches", 0.5f);
        Set(petting, "minDistanceBetweenTouches", 30f);
        Set(petting, "maxDistanceBetweenTouches", 400f);
        Set(petting, "reflexTime", 1f);
        Set(petting, "PussyAnimatorController", cat.AddComponent<Animator>());
        Set(petting, "CameraAnimatorController", cameraAnimator);
        Set(petting, "NormalEyes", new GameObject("NormalEyes"));
        Set(petting, "AngryEyes", angryEyes = new GameObject("AngryEyes"));
        Set(petting, "HappyEyes", happyEyes = new GameObject("HappyEyes"));
        Set(petting, "hearts", hearts = new GameObject("hearts"));
        petting.letGo = letGo = new GameObject("letGo");
        petting.timer = new GameObject("timer");
        petting.tutorial = tutorial = new GameObject("tutorial");
        // Engine.Asset takes the object out of the scene, so the prefab itself is never woken or
        // updated; the TimeDestroy with its 1 s delay is copied into each instantiated clone.
        petting.prefab = Engine.Asset("Reward");
        Set(petting.prefab.AddComponent<TimeDestroy>(), "delayTime", 1f);

        new GameObject("MainCanvas").tag = "MainCanvas";
        hand = new GameObject("Hand").AddComponent<Image>();
        hand.gameObject.AddComponent<UIHand>();
        score = new GameObject("Score").AddComponent<Text>();
        score.gameObject.AddComponent<UIScore>();
        hiScore = new GameObject("HiScore").AddComponent<Text>();
        hiScore.gameObject.AddComponent<UIHiScore>();
        title = new GameObject("Title").AddComponent<Text>();
        SafeScriptChanger changer = title.gameObject.AddComponent<SafeScriptChanger>();
        changer.safeString = "Pet the kitty!";
        changer.dirtyString = "Pet the pussy!";
        adopt = new GameObject("Adopt").AddComponent<pawsLink>();
        pausePanel = new GameObject("PausePanel");
        GameObject gameOver = new GameObject("GameOver");
        // Components added here are only woken after BuildGame returns, so deactivating GameOver
        // below means its delaySetActiveTrue gets Awake but no OnEnable until game over activates
        // it.
        delaySetActiveTrue delay = gameOver.AddComponent<delaySetActiveTrue>();
        Set(delay, "delayTime", 1f);
        delay.gameoverPanel = gameOverPanel = new GameObject("GameOverPanel");
        gameOver.SetActive(false);
        hearts.SetActive(false);
        letGo.SetActive(false);
        gameOverPanel.SetActive(false);

        // Listeners run in the order added, so the score rises before the mood is refreshed; Event
        // reads the UnityEvent instances that AddComponent created.
        Event(petting, "OnCorrectPetting").AddListener(() => scoreSystem.AddScore(1));
        Event(petting, "OnCorrectPetting").AddListener(catMood.Refresh);
        Event(petting, "OnBitten").AddListener(gameOverSystem.EndGame);
        Event(gameOverSystem, "OnGameOver").AddListener(() => gameOver.SetActive(true));
        // Disabling the touch controls makes IsActivated, and so IsTouching, false for the rest of
        // the round.
        Event(gameOverSystem, "OnGameOver").AddListener(() => touchControls.enabled = false);
        Event(pauseSystem, "OnPause").AddListener(() => pausePanel.SetActive(true));
        Event(pauseSystem, "OnUnpause").AddListener(() => pausePanel.SetActive(false));
    }

    static FieldInfo Field(object component, string name)
    {
        // An unknown name yields null, so Set and Event then throw NullReferenceException.
        return component.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
    }

    static void Set(object component, string name, object value) => Field(component, name).SetValue(component, value);

    /// <summary>
    /// The cast throws if the field is not a UnityEvent.
    /// </summary>
    static UnityEvent Event(object component, string name) => (UnityEvent)Field(component, name).GetValue(component);
}
