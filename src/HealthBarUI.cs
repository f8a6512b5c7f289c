/*
 * Shows health on two bar images, updated from player-hit, player-heal and horse-hit events, while
 * the second bar's alpha pulses between 0 and 0.5 over 3 seconds each way.
 */
using UnityEngine.UI;


public class HealthBarUI : UnityEngine.MonoBehaviour {

	public Image healthbar,healthbar2;

	// Use this for initialization
	void Start () 
	{
		PlayerManager.Event_PlayerTakeHit +=PlayerManager_Event_PLayerGetHealth;
		PlayerManager.Event_PLayerGetHealth +=PlayerManager_Event_PLayerGetHealth;
        HorseLevelManager.Event_HorseTakeHit += PlayerManager_Event_PLayerGetHealth;

		LeanTween.value (healthbar2.gameObject, setSpriteAlpha, 0f, .5f, 3f).setLoopPingPong ();
	}

	public void setSpriteAlpha(float val){
		// Only the alpha changes; the colour channels are copied from the current colour.
		healthbar2.color = new UnityEngine.Color (healthbar2.color.r,healthbar2.color.g,healthbar2.color.b,val);
	}

	void PlayerManager_Event_PLayerGetHealth(float obj)
	{
		// The event value goes straight into fillAmount, so senders are expected to pass a
		// fraction from 0 to 1.
		healthbar.fillAmount =obj;
		healthbar2.fillAmount=obj;
	}

	void OnDestroy()
	{
		PlayerManager.Event_PlayerTakeHit -= PlayerManager_Event_PLayerGetHealth;
		PlayerManager.Event_PLayerGetHealth -= PlayerManager_Event_PLayerGetHealth;

        HorseLevelManager.Event_HorseTakeHit -= PlayerManager_Event_PLayerGetHealth;
	}

    
}
