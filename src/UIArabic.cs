using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts the Arabic or the English text on the Text beside it, by the system language.
/// </summary>
public class UIArabic : MonoBehaviour
{
    public string arabicText, englishText;
    // With fixWidth off, the Arabic text keeps its own line breaks instead of wrapping to the width.
    public bool fixWidth = true;

    void Start()
    {
        Text text = GetComponent<Text>();
        if (Application.systemLanguage == SystemLanguage.Arabic)
        {
            text.text = arabicText;
            text.horizontalOverflow = fixWidth ? HorizontalWrapMode.Wrap : HorizontalWrapMode.Overflow;
        }
        else
        {
            text.text = englishText;
        }
    }
}
