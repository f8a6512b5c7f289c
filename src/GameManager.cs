using UnityEngine;

/// <summary>
/// Lives across scene loads and keeps the player's seed and date counts.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager gameManager;

    public int Seeds, Dates;

    void Awake()
    {
        gameManager = this;
        DontDestroyOnLoad(gameObject);
    }
}
