using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// One planting spot: a date palm that goes from empty to planting ("P") to completed ("C") and
/// back to empty on claim, with state saved per spot under keys suffixed by its index.
/// </summary>
public class Oasis_PlantCtrl: MonoBehaviour
{

    //time left for the harvesting
    [SerializeField] Text nextDateDurationText,actionButtonText,neededSeedsText,
    nDatesToGiveText,nDatesRewardText;
    [SerializeField] Image treeStatusImage;
    [SerializeField] Slider datesGivenSlider;

    /// <summary>
    /// totalSeconds is the full grow length and secondsLeft the remainder; the slider shows their
    /// difference.
    /// </summary>
    int secondsLeft,totalSeconds;
    [SerializeField] int timesPlanted = 0;
    int hrs, mins, secs;
    TimeSpan TimeLeft;
    DateTime EndDate, StartDate, Now;
    string plantingStatus;
    byte idxInParent;
    [SerializeField] GameObject neededResources, Reward;

    void Start()
    {
        // These 30-second defaults are replaced by LoadPlantInfo straight after, so they only
        // matter for the moment before loading.
        StartDate = DateTime.Now;
        EndDate = StartDate + new TimeSpan(0, 0, 30);

        // Loading must come before the status check below, since plantingStatus is null until it
        // runs.
        LoadPlantInfo();


        updateStatus();

        //continue timer if it is running
        if (plantingStatus.Equals("P"))
        {
            startCountDown();
        }
    }

    /// <summary>
    /// Invoked each second
    /// </summary>
    public void updateValues()
    {

        //get seconds left
        //update every second
        secondsLeft = (int)(EndDate - DateTime.Now).TotalSeconds;


        // Both checks are needed so an expired timer completes only once, while still planting.
        if (secondsLeft <= 0 && plantingStatus.Equals("P"))
        {
            //stop timer
            stopCountDown();

            //set status to be completed
            setPlantingStatus("C");
            updateStatus();

            SavePlantInfo();

        }
        else
        {
            updateHrsAndSliderValues();
        }


    }

    void updateHrsAndSliderValues()
    {
        //get hours mins and sec
        hrs = secondsLeft / 3600;
        mins = (secondsLeft - hrs * 3600) / 60;
        secs = (secondsLeft - (hrs * 3600) - (mins * 60));

        //set text
        nextDateDurationText.text = hrs.ToString("00") + ":" +
            mins.ToString("00") + ":" +
            secs.ToString("00");

        //update slider
        datesGivenSlider.value = -(secondsLeft - totalSeconds);
    }

    /// <summary>
    /// update any image or text ui element
    /// </summary>
    public void updateStatus()
    {

        //check if the planting is comleted then ui should update
        if (plantingStatus.Equals("P") && EndDate <= DateTime.Now || plantingStatus.Equals("C"))
        {
            actionButtonText.text = "Claim";
            // The reward doubles each time: 5, 10, 20, 40 dates for timesPlanted 0, 1, 2, 3.
            nDatesRewardText.text = (5 * Mathf.Pow(2,timesPlanted)).ToString();
            Reward.SetActive(true);
            nextDateDurationText.gameObject.SetActive(false);
            actionButtonText.transform.parent.gameObject.SetActive(true);
            datesGivenSlider.gameObject.SetActive(false);
        }

        //check if the planting is not started then it should ask for plantin
        else if (!plantingStatus.Equals("P")) {
            // The seed cost also doubles: 1, 2, 4, 8 seeds.
            neededSeedsText.text = (1 * Mathf.Pow(2, timesPlanted)).ToString();
            nDatesToGiveText.text = (5 * Mathf.Pow(2, timesPlanted)).ToString();
            actionButtonText.text = "Plant";

            neededResources.SetActive(true);
            nextDateDurationText.gameObject.SetActive(false);
            actionButtonText.transform.parent.gameObject.SetActive(true);
            datesGivenSlider.gameObject.SetActive(false);
            Reward.SetActive(false);


        }

        //what if the planting has started
        //then it should wait until the planting is finished
        else {
            nDatesRewardText.text = (5 * Mathf.Pow(2, timesPlanted)).ToString();
            Reward.SetActive(true);
            nextDateDurationText.gameObject.SetActive(true);
            actionButtonText.transform.parent.gameObject.SetActive(false);
            datesGivenSlider.gameObject.SetActive(true);
            neededResources.SetActive(false);


        }



        //update sprite tree/ dirt
        treeStatusImage.sprite = Resources.Load<Sprite>("UI/Oasis/Places/" +
            Oasis_PlantingManager.Instance.getTreeStatusImageName(plantingStatus));

    }


    /// <summary>
    /// Every status change refreshes the UI and persists at once.
    /// </summary>
    void setPlantingStatus(string status)
    {
        plantingStatus = status;
        updateStatus();
        SavePlantInfo();
    }



    public void ButtonClicked()
    {

        // The button's current label picks the action, so updateStatus must have set it to "Claim"
        // or "Plant".
        switch (actionButtonText.text)
        {

            //case claim then add dates
            case "Claim":
                int reward = ((int)(5 * Mathf.Pow(2, timesPlanted)));
                Oasis_PlantingManager.Instance.addDates(reward);
                // Incremented before the status change so the saved and displayed values use the
                // next, larger cost and reward.
                timesPlanted++; //add to total times planted


                setPlantingStatus(String.Empty);

                SavePlantInfo();

                break;

            //case plant then start the timer and decrement seeds
            case "Plant":
                int neededSeeds =((int) (1 * Mathf.Pow(2, timesPlanted)));
                // Grow time doubles too: 3, 6, 12 hours.
                int neededHours=((int)(3 * Mathf.Pow(2, timesPlanted)));

                //start time
                StartDate = DateTime.Now;
                EndDate = StartDate + new TimeSpan(neededHours, 0, 0);


                //if decrement succes remove resources
                if (Oasis_PlantingManager.Instance.decrementSeeds(neededSeeds))
                {
                    neededResources.SetActive(false);

                    //set status to be planting 
                    setPlantingStatus("P");

                    //start again 
                    startCountDown();

                }
                else
                {
                    Oasis_MainManager.printMessage("not enough seeds");
                }

                break;

        }

    }

    /// <summary>
    /// Requires StartDate and EndDate to be set; the slider maximum must be set before values are
    /// written.
    /// </summary>
    void startCountDown()
    {
        
        totalSeconds = (int)(EndDate - StartDate).TotalSeconds;
            secondsLeft = (int)(EndDate -  DateTime.Now).TotalSeconds;
        datesGivenSlider.maxValue = totalSeconds;


        updateHrsAndSliderValues();
        updateStatus();

        //invoke function each second to simulate timer
        InvokeRepeating("updateValues", 0, 1);

    }

    void stopCountDown()
    {
        CancelInvoke("updateValues");
    }

    /// <summary>
    /// Dates are stored as strings with DateTime.ToString and parsed back with Convert.ToDateTime,
    /// both using the current culture.
    /// </summary>
    void SavePlantInfo()
    {

        PlayerPrefs.SetString("Oasis_EndDate"+idxInParent, EndDate.ToString());
        PlayerPrefs.SetString("Oasis_StartDate"+idxInParent, StartDate.ToString());
        PlayerPrefs.SetString("Oasis_PlantingStatus"+idxInParent, plantingStatus);
        PlayerPrefs.SetInt("Oasis_timesPlanted" + idxInParent, timesPlanted);

    }

    void LoadPlantInfo()
    {

        //load date
        EndDate = Convert.ToDateTime(PlayerPrefs.GetString("Oasis_EndDate"+idxInParent,DateTime.Now.ToString()));
        StartDate = Convert.ToDateTime(PlayerPrefs.GetString("Oasis_StartDate" + idxInParent, DateTime.Now.ToString()));
        // The byte cast wraps stored values above 255.
        timesPlanted = (byte)PlayerPrefs.GetInt("Oasis_timesPlanted" + idxInParent, 0);


        //load status
        setPlantingStatus(PlayerPrefs.GetString("Oasis_PlantingStatus"+idxInParent,string.Empty));
    

    }

    /// <summary>
    /// Must be called before Start so the keys use the correct index; Oasis_PlantingManager.Awake
    /// does this.
    /// </summary>
    public void setIdxInParent(byte idx)
    {
        this.idxInParent = idx;
    }

    /// <summary>
    /// Clears this spot's saved keys, then reloads so it falls back to an empty spot with
    /// timesPlanted 0.
    /// </summary>
    internal void resetPlantInfo()
    {

        //delete all properties in prefs
        PlayerPrefs.DeleteKey("Oasis_EndDate" + idxInParent);
        PlayerPrefs.DeleteKey("Oasis_StartDate" + idxInParent);
        PlayerPrefs.DeleteKey("Oasis_PlantingStatus" + idxInParent);
        PlayerPrefs.DeleteKey("Oasis_timesPlanted" + idxInParent);

        //stop timer
        stopCountDown();

        //load them with default values
        LoadPlantInfo();


    }
}
