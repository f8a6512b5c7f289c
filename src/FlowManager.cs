using System;
using UnityEngine;

/// <summary>
/// Steps through the quest's stages, the children of MainQuest in order, and completes the level
/// after the last.
/// </summary>
public class FlowManager : MonoBehaviour
{
    public static FlowManager instance;
    public static event Action Event_levelComplete;

    public GameObject MainQuest;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Hides the active stage and shows the next; with no stage left, the level is complete.
    /// </summary>
    public void TriggerQuest(GameObject quest)
    {
        Transform stages = quest.transform;
        for (int i = 0; i < stages.childCount; i++)
        {
            if (stages.GetChild(i).gameObject.activeSelf)
            {
                stages.GetChild(i).gameObject.SetActive(false);

                if (i + 1 < stages.childCount)
                    stages.GetChild(i + 1).gameObject.SetActive(true);
                else if (Event_levelComplete != null)
                    Event_levelComplete();
                return;
            }
        }
    }
}
