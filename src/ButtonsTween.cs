using UnityEngine;

/// <summary>
/// On each enable, drops the button in from 1500 units above its layout position, then bobs it.
/// </summary>
public class ButtonsTween : MonoBehaviour {


    public float duration = 2f;
    public float amountY = 10f;

    public float fallDuration=3f;

    float downPos;

    void OnEnable()
    {
        // The resting position is read before the offset is added, so the drop ends where the
        // layout put it.
        downPos=gameObject.GetComponent<RectTransform>().anchoredPosition.y;

        gameObject.GetComponent<RectTransform>().anchoredPosition += new Vector2(0,1500);

        LeanTween.moveY(gameObject.GetComponent<RectTransform>(), downPos
            , fallDuration).setEase(LeanTweenType.easeOutBack).setOnComplete(()=>{Breath();});
    }

    // Stops the drop or bob and puts the button back at rest, so the next enable starts from there.
    void OnDisable()
    {
        LeanTween.cancel(gameObject);
        RectTransform rectTrans = gameObject.GetComponent<RectTransform>();
        rectTrans.anchoredPosition = new Vector2(rectTrans.anchoredPosition.x, downPos);
    }

	// Update is called once per frame
	void Update () {
	
	}

    void Breath()
    {
        // Bobs between the landing position and amountY above it.
        LeanTween.moveY(gameObject.GetComponent<RectTransform>(), gameObject.GetComponent<RectTransform>().anchoredPosition.y + amountY, duration).setLoopPingPong();
         
    }
}
