// The start: does the Unity engine's part for the scripts in src/. It builds the scenes from code,
// turns each typed line into what a player or the rest of the game would do, runs a frame and
// prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

const string help = "commands: load SCENE | wait SECONDS | pause | close | restart | home | meshtest"
    + " | spot N (its action button) | reward | hit | move X Y | press | release | dialogue on|off"
    + " | danger | safe | playerhit F | heal F | die | horsehit F | horsedie | timeup | horsefinish";

Scenes.Start();
SceneManager.LoadScene("Oasis");
Engine.Frame();
Show();

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    GamePlayUI ui = Engine.Find("Canvas")?.GetComponent<GamePlayUI>();
    try
    {
        switch (words[0])
        {
            case "load": SceneManager.LoadScene(words[1]); break;
            case "wait": Engine.Run(Number(words[1])); break;
            case "pause": ui.PauseBtPressed(); break;
            case "close": ui.ClosePauseMenuBtnPressed(); break;
            case "restart": ui.RestartLevel(); break;
            case "home": ui.HomeBtnPressed(); break;
            case "meshtest": ui.BackToMainMenuMshTest(); break;
            case "spot": Engine.Find("Spot" + words[1]).GetComponent<Oasis_PlantCtrl>().ButtonClicked(); break;
            case "reward": Oasis_RewardsManager.instance.collectReward(); break;
            case "hit":
                // A trigger reaches the enemy only while its collider is on.
                if (Engine.Find("TrainingEnemy").GetComponent<Collider>().enabled)
                    Engine.Find("TrainingEnemy").SendMessage("OnTriggerEnter", Engine.Find("Sword").GetComponent<Collider>());
                break;
            case "move":
                CnInputManager.SetAxis("Horizontal", Number(words[1]));
                CnInputManager.SetAxis("Vertical", Number(words[2]));
                break;
            case "press": CnInputManager.PressButton("Utility"); break;
            case "release": CnInputManager.ReleaseButton("Utility"); break;
            case "dialogue": TextManager.Instance.container.SetActive(words[1] == "on"); break;
            case "danger": PlayerManager.Raise_PlayerInDanger(); break;
            case "safe": PlayerManager.Raise_DangerCleared(); break;
            case "playerhit": PlayerManager.Raise_PlayerTakeHit(Number(words[1])); break;
            case "heal": PlayerManager.Raise_PLayerGetHealth(Number(words[1])); break;
            case "die": PlayerManager.Raise_PlayerDied(); break;
            case "horsehit": HorseLevelManager.Raise_HorseTakeHit(Number(words[1])); break;
            case "horsedie": HorseLevelManager.Raise_PlayerDied(); break;
            case "timeup": HorseLevelManager.Raise_TimeUp(); break;
            case "horsefinish": HorseLevelManager.Raise_LevelFinished(); break;
            default: Console.WriteLine(help); continue;
        }
    }
    // A command for another scene, or with a missing or wrong number.
    catch (Exception e) when (e is NullReferenceException || e is IndexOutOfRangeException || e is FormatException)
    {
        Console.WriteLine(help);
        continue;
    }
    Engine.Frame();
    Show();
}

static float Number(string word)
{
    return float.Parse(word, CultureInfo.InvariantCulture);
}

// Prints the active objects of the screen, each with what it shows.
static void Show()
{
    Console.WriteLine($"[{SceneManager.GetActiveScene().name}] time {Time.time:0.00}, timeScale {Time.timeScale}");
    foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        Console.WriteLine("  " + o.name + string.Concat(o.GetComponents<Component>().Select(Describe)));
}

static string Describe(Component c)
{
    switch (c)
    {
        case Text t: return $" \"{t.text.Replace("\n", " ")}\"";
        case Image i: return $" sprite {(i.sprite ? i.sprite.name : "none")}, fill {i.fillAmount:0.00}, alpha {i.color.a:0.00}";
        case Slider s: return $" slider {s.value}/{s.maxValue}";
        case RectTransform r: return r.anchoredPosition.y != 0 ? $" y {r.anchoredPosition.y:0.0}" : "";
        case Collider col: return col.enabled ? " collider on" : " collider off";
        case ParticleSystem p: return " loop " + p.loop;
        case EnemyAI e: return " hit points " + e.HitPoints;
        default: return "";
    }
}
