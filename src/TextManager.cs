using UnityEngine;

/// <summary>
/// Holds the dialogue box; while it shows, the tutorial waits.
/// </summary>
public class TextManager : MonoBehaviour
{
    public static TextManager Instance;

    public GameObject container;

    void Awake()
    {
        Instance = this;
    }
}
