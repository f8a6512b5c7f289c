using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Trades dates for rewards whose price doubles with each one taken.
/// </summary>
public class Oasis_RewardsManager : MonoBehaviour
{
    [SerializeField]
    int rewardsTaken,nextRewardValue;
    [SerializeField]
    GameObject rewardHeader;
    [SerializeField]
    Slider neededDatesSlider;
    [SerializeField]
    Text neededDatesAmountText,GetRewardButtonText;
    public static Oasis_RewardsManager instance;

     void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start ()
    {
        updateUI();
	}
	
	void loadRewardsInfo() {
        rewardsTaken = PlayerPrefs.GetInt("key_RewardsTaken",0);
        // Price doubles per reward taken: 5, 10, 20, 40 dates.
        nextRewardValue = (int)(5 * Mathf.Pow(2, rewardsTaken));
    }

    void saveRewardsInfo() {
        PlayerPrefs.SetInt("key_RewardsTaken", rewardsTaken);
    }

    /// <summary>
    /// Reloads rewardsTaken from prefs on every call, so the saved value wins over the serialized
    /// field.
    /// </summary>
    public void updateUI() {
        loadRewardsInfo();

        //check if the user can get a new reward
        if (Oasis_PlantingManager.Instance.NDates >= nextRewardValue) {
            GetRewardButtonText.text = "Get Reward";

            //enable button
            GetRewardButtonText.transform.parent.gameObject.SetActive(true);
            //disable progression bar and itsinfo
            neededDatesSlider.gameObject.SetActive(false);
            rewardHeader.SetActive(false);


        }
        else
        {
            //update that slider value
            neededDatesSlider.maxValue = nextRewardValue;
            neededDatesSlider.value = Oasis_PlantingManager.Instance.NDates;
            neededDatesAmountText.text = ""+nextRewardValue;

            //enable progression bar and its info
            neededDatesSlider.gameObject.SetActive(true);
            rewardHeader.SetActive(true);
            //disable the button so that the player doesnt  have the access tp 
            //tap it and get the reward
            GetRewardButtonText.transform.parent.gameObject.SetActive(false);
        }

    }

    public void collectReward() {
        //check if we have enough dates
        //then allow them to get money
        if (Oasis_PlantingManager.Instance.NDates >= nextRewardValue)
        {
            //take dates
            Oasis_PlantingManager.Instance.addDates(-nextRewardValue);

            


            //get reward
            getReward();
            // The count rises after payment, so the next price doubles.
            rewardsTaken++;
            saveRewardsInfo();
            updateUI();
        }
        else {
            Oasis_MainManager.printMessage("Not Enough dates!!");
        }
    }


    // The reward is money: coins equal to the dates just paid.
    void getReward() { 
        PlayerPrefs.SetInt("key_nCoins", PlayerPrefs.GetInt("key_nCoins", 0) + nextRewardValue);
    }

}
