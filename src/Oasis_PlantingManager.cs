using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Scene singleton holding seed and date counts; the counts themselves live on GameManager so they
/// survive scene changes.
/// </summary>
public class Oasis_PlantingManager : MonoBehaviour
{

    int nSeeds, nDates;
    [SerializeField] Text SeedsText,DatesText;
    [SerializeField] String plantHereStatusImageName, grownUpStatusImageName, growingStatusImageName;
    [SerializeField] Transform plantingPosisions;

    /// <summary>
    /// Set in Awake; the last instance to wake wins.
    /// </summary>
    static Oasis_PlantingManager instance = null;


    //give the data from and to the game manager
    //we need to make this because if we move to scene then to another the
    //data of the last scene will be lost
    public int NSeeds {
        // Reads the GameManager value; the local nSeeds field is only written here.
        get {
            return GameManager.gameManager.Seeds;
        }
        set {
            nSeeds = value;
            GameManager.gameManager.Seeds = value;
            SeedsText.text = nSeeds.ToString();
            // Every seed change is saved at once.
            saveResources();
        }
    }
    public int NDates {
        get { return GameManager.gameManager.Dates; }
        // Every date change is saved at once too; only its own key, as the seeds may not be loaded yet.
        set {
            nDates = value;
            GameManager.gameManager.Dates = value;
            DatesText.text = nDates.ToString();
            PlayerPrefs.SetInt("key_nDates", value);
        }
    }

    public static Oasis_PlantingManager Instance {
        get {
           
                return instance;
        }
    }

    /// <summary>
    /// Child order under plantingPosisions decides each plant's save index, so reordering children
    /// moves saved progress between spots.
    /// </summary>
    void Awake()
    {
        //set this as the instance
        instance = this;

        DatesText.text = NDates.ToString();
        SeedsText.text = NSeeds.ToString();

        //loop and set each plant in the plant manager 
        //each plant will have the index to store the info in the playerprefs
        for (byte i = 0; i < plantingPosisions.childCount; i++)
        {
            plantingPosisions.GetChild(i).GetComponent<Oasis_PlantCtrl>().setIdxInParent(i);
        }
    }



   /// <summary>
   /// Returns false and changes nothing when seeds are short.
   /// </summary>
   public bool decrementSeeds(int amount) {

        if (NSeeds < amount) {
            return false;
        }
        else
        {
            NSeeds -= amount;
            //save seeds
            saveResources();
            return true;
        }

    }


    public void addDates(int amount)
    {
        NDates += amount;
        // Oasis_RewardsManager.instance must exist, as the reward UI depends on the date count.
        Oasis_RewardsManager.instance.updateUI();
    }


    /// <summary>
    /// Any status other than "P" or "C", including empty, maps to the empty-plot image.
    /// </summary>
    public string getTreeStatusImageName(string status) {
        switch (status)
        {
            case "P":
                return growingStatusImageName;
                

            case "C":
                return grownUpStatusImageName;
                

            default:
                return plantHereStatusImageName;

        }
    }

    void saveResources() {
        PlayerPrefs.SetInt("key_nDates", NDates);
        PlayerPrefs.SetInt("key_nSeeds", NSeeds);
    }

    public void loadResources() {
        NDates = PlayerPrefs.GetInt("key_nDates", 0);
        // A new player starts with 200 seeds.
        NSeeds = PlayerPrefs.GetInt("key_nSeeds", 200);


    }


}
