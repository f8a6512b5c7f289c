/*
 * Drives the gameplay HUD from static game events that it subscribes to in Start and removes in
 * OnDestroy. A death or time-up, from the player or the horse level, hides the player and opens
 * the lose panel. A completed level or a finished horse level hides the player, opens the win
 * panel and fills in the level's story text. Danger events swap which action buttons show, and the
 * pause, restart and menu buttons set Time.timeScale around scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayUI : MonoBehaviour {

    public GameObject PauseMenu,WinPanel,LosePanel;                     

    [Header("Winning Panel")]
    public Text CoinsTxt;
    public Text datesTxt;

    public UIArabic storyTxt;


    [Header("interactionBtn")]
    public GameObject interactionImg;
    public GameObject attacImg,EagelEyeImg,StunObj;
    
  

    void Start()
    {
        PlayerManager.Event_DangerCleared += PlayerManager_Event_DangerCleared;
        PlayerManager.Event_PlayerInDanger += PlayerManager_Event_PlayerInDanger;

        FlowManager.Event_levelComplete += FlowManager_Event_levelComplete;



        PlayerManager.Event_PlayerDied += PlayerManager_Event_PlayerDied;
        // Horse deaths and running out of time reuse the player-death handler, so both end in the
        // lose panel.
        HorseLevelManager.Event_PlayerDied += PlayerManager_Event_PlayerDied;
        HorseLevelManager.Event_TimeUp += PlayerManager_Event_PlayerDied;

        // A finished horse level goes through the same win path as a normal level completion.
        HorseLevelManager.Event_LevelFinished += FlowManager_Event_levelComplete;
    }

    private void PlayerManager_Event_PlayerDied()
    {
        // FindGameObjectWithTag only finds active objects and returns null when there is none,
        // hence the check.
        GameObject player = GameObject.FindGameObjectWithTag(Tags.Player);
        if (player)
            player.SetActive(false);

        LosePanel.SetActive(true);


    }

    void FlowManager_Event_levelComplete()
    {
        // These are removed first so that a horse death or time-up arriving after the win can no
        // longer open the lose panel over it.
        HorseLevelManager.Event_PlayerDied -= PlayerManager_Event_PlayerDied;
        HorseLevelManager.Event_TimeUp -= PlayerManager_Event_PlayerDied;

        //raise event so that the unlockable items of the level gon be shown

        LevelManager.Raise_LevelFinished();

        GameObject player = GameObject.FindGameObjectWithTag(Tags.Player);
        if (player != null)
            player.SetActive(false);


        WinPanel.SetActive(true);


        SetStoryTx();

    }

    private void SetStoryTx()
    {
        // The scene name needs a number after its first underscore, e.g. "Level_4" gives 4. With
        // no underscore, or with a non-number there, the indexing or int.Parse throws and no text
        // is set.
        string[] lvlName = Application.loadedLevelName.Split(new char[] { '_' });
        int lvlNumber = int.Parse(lvlName[1]);        
        storyTxt.fixWidth = false;
        // Only levels 1 to 9 have story lines; any other number leaves the text as it was.
        switch (lvlNumber)
        {
            case 1:
                storyTxt.arabicText = " فرسان الظلام اختطفوا الكثير\n من الناس منهم اختك.\n يجب ان تذهب خلفهم\n الى المدينة.";
                storyTxt.englishText = "The dark riders kidnapped a lot of people your sister is  one of them… you need to run to el madena and see what happened.";           
                break;

            case 2:
                storyTxt.arabicText = "اختك اختطفت، خذ حصانك \nواذهب خلفهم لتجد \nاين ذهبوا وتسترجع اختك.";
                storyTxt.englishText = "your sister was kidnapped by the dark riders, ride your horse and follow them to find where they are going.";
                break;

            case 3:
                storyTxt.arabicText = "لقد فقدت اثر فرسان الظلام،\n حاول ان تجد اى طريقة\n لتجد بها فرسان الظلام.";
                storyTxt.englishText = "you have lost tracks of the dark raiders, try to find anyone to guide you for the dark rider destination.";
                break;

            case 4:
                storyTxt.arabicText = "فرسان الظلام فى مكه،\n اذهب واسأل هناك عن \nاى معلومات عن مكانهم.";
                storyTxt.englishText = "Dark raiders are in makka, go ask around to find any clue of where they are camping";
                break;

            case 5:
                storyTxt.arabicText = "أنت فى مخيم فرسان\n الظلام، يجب ان تجد\n مكان اختك.";
                storyTxt.englishText = "you are in the dark riders camp alone, now it’s time to find your sister";
                break;

            case 6:
                storyTxt.arabicText = "لقد تم القبض عليك عن \nطريق فرسان الظلام \nحاول ان تجد وسيلة\n للهروب.";
                storyTxt.englishText = "You have been captured by the dark raiders, you need to find a way to escape!";

                break;

            case 7:
                storyTxt.arabicText = "والآن بعد أن هربت حاول\n أن تجد معلومات \nاكثر عن مكان اختك.";
                storyTxt.englishText = "now after you get back on track try to find more clues to your sister’s location";

                break;

            case 8:
                storyTxt.arabicText = "لقد حان الوقت لمواجهة \nالمسؤول عن كل هذا\n وإيجاد اختك.";
                storyTxt.englishText = ": it’s time to face the man behind all this, and rescue your sister";

                break;

            case 9:
                storyTxt.arabicText = "لقد حاربك المسؤول عن \nكل هذا حان الوقت \nلإستكمال البحث عن اختك.";
                storyTxt.englishText = "again you get far from your sister and you have to keep looking for her";

                break;

            default:
            break;
	}
    }

    /// <summary>
    /// While the player is in danger, the attack and stun controls replace the interaction and
    /// eagle-eye ones; DangerCleared below reverses exactly this swap.
    /// </summary>
    void PlayerManager_Event_PlayerInDanger()
    {

        attacImg.SetActive(true);
        StunObj.SetActive(true);

        interactionImg.SetActive(false);
        EagelEyeImg.SetActive (false);
    }

    void PlayerManager_Event_DangerCleared()
    {
        attacImg.SetActive(false);
        StunObj.SetActive(false);

        interactionImg.SetActive(true);
        EagelEyeImg.SetActive(true);
    }

    public void PauseBtPressed()
    {
        // A time scale of zero halts scaled time until one of the buttons below sets it back to 1.
        Time.timeScale = 0f;

        PauseMenu.SetActive(true);

    }

    public void ClosePauseMenuBtnPressed()
    {
        Time.timeScale = 1;

        PauseMenu.SetActive(false);
    }

    public void RestartLevel()
    {
        // Time.timeScale survives scene loads, so each reload or menu jump first resets it in case
        // the game was paused.
        Time.timeScale = 1;

        // Reloads the current scene by its build index, which restarts the level from scratch.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }

    public void HomeBtnPressed()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene ("Test_MainMenu");
    }

    public void BackToMainMenuMshTest()
    {

        Time.timeScale = 1;

        SceneManager.LoadScene("MainMenu_MeshTest");

    }

    void OnDestroy()
    {
        // The events are static and outlive this object, so every handler added in Start is
        // removed here; removing one that was already dropped on level completion does nothing.
        PlayerManager.Event_DangerCleared -= PlayerManager_Event_DangerCleared;
        PlayerManager.Event_PlayerInDanger -= PlayerManager_Event_PlayerInDanger;

        FlowManager.Event_levelComplete -= FlowManager_Event_levelComplete;


        PlayerManager.Event_PlayerDied -= PlayerManager_Event_PlayerDied;
        HorseLevelManager.Event_PlayerDied -= PlayerManager_Event_PlayerDied;
        HorseLevelManager.Event_TimeUp -= PlayerManager_Event_PlayerDied;

        HorseLevelManager.Event_LevelFinished -= FlowManager_Event_levelComplete;
    }


}
