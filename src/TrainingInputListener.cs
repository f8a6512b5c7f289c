using UnityEngine;

/// <summary>
/// Advances the tutorial quest once the player performs the input named by listeningFor.
/// </summary>
public class TrainingInputListener : MonoBehaviour {

    const string btn_Utility = "Utility";

    [SerializeField]
    TrainingInput listeningFor;
    [SerializeField]
    float moveTime,eagleEyeTime;
    [SerializeField]
    float moveDuration=0.3f,EagleEyeDuration=0.3f;

    // Update is called once per frame
    void Update()
    {
        switch (listeningFor)
        {

        case TrainingInput.JoystickMovement:
            // Only continuous movement counts; moveTime is never reset, so separate short moves
            // add up.
            if (InputManager.isMoving)
            {
                // Time.deltaTime is already scaled, so the time does not build up while paused.
                moveTime += Time.deltaTime;

                if (moveTime > moveDuration)
                {
                    FlowManager.instance.TriggerQuest(FlowManager.instance.MainQuest);

                }
            }
            
            break;


        case TrainingInput.EagleEye:
                //when the dialoge isent played 
                // then enable the buttons
                if (!TextManager.Instance.container.activeSelf)
                {
                //when the buttons pressed
                //start the timer to count whether
                //is was a click or the user pressed the buttons and hold it to slow motion
                    if (CnControls.CnInputManager.GetButton(btn_Utility))
                    {

                    // Hold time counts only while the button is down.
                    eagleEyeTime += Time.deltaTime;

                    }

                //if the btn is up
                //then check if it was a click or hold
                    if (CnControls.CnInputManager.GetButtonUp(btn_Utility))
                    {
                        //if the player clicked on the buttons
                        //and held it for time enough to be considered as a requested input to slow mo
                        if (eagleEyeTime > EagleEyeDuration)
                        {
                        FlowManager.instance.TriggerQuest(FlowManager.instance.MainQuest);

                    }
                        else {
                        eagleEyeTime = 0;
                    }
                        
                    }

                }

                break;

        case TrainingInput.Dodge:
            //dodge used lastly so on button up i will trigger that quest
            //because dodge always come after the eagel eye
             if (!TextManager.Instance.container.activeSelf)
                {
             // Any release counts here, with no hold length required.
             if (CnControls.CnInputManager.GetButtonUp(btn_Utility))
                {
                    FlowManager.instance.TriggerQuest(FlowManager.instance.MainQuest);
                }

                }

             break;

        }
    }
}
