using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The oasis scene's messages, and the loading of the player's resources when it starts.
/// </summary>
public class Oasis_MainManager : MonoBehaviour
{
    [SerializeField] Text messageText;
    static Oasis_MainManager instance;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        Oasis_PlantingManager.Instance.loadResources();
    }

    public static void printMessage(string message)
    {
        instance.messageText.text = message;
    }
}
