using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes from code as their scene files would: objects, components, tags, and the
/// serialized fields set as Unity's loader sets them. The tests build the same scenes.
/// </summary>
public static class Scenes
{
    // Creates the GameManager, kept across scene loads, and registers the scenes with the engine's
    // loader in build order, the oasis first.
    public static void Start()
    {
        new GameObject("GameManager").AddComponent<GameManager>();
        Engine.AddScene("Oasis", Oasis);
        for (int i = 1; i <= 9; i++)
            Engine.AddScene("Level_" + i, Level);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    // Sets a serialized field, private ones too.
    static T Set<T>(this T target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        return target;
    }

    static void Oasis()
    {
        Add<Oasis_MainManager>("MainManager").Set("messageText", Add<Text>("Message"));

        GameObject spots = Make("PlantingPositions");
        Add<Oasis_PlantingManager>("PlantingManager")
            .Set("SeedsText", Add<Text>("Seeds")).Set("DatesText", Add<Text>("Dates"))
            .Set("plantHereStatusImageName", "PlantHere").Set("grownUpStatusImageName", "GrownUp")
            .Set("growingStatusImageName", "Growing").Set("plantingPosisions", spots.transform);
        for (int i = 0; i < 3; i++)
        {
            GameObject spot = Make("Spot" + i, spots);
            GameObject neededResources = Make("NeededResources" + i, spot);
            GameObject reward = Make("Reward" + i, spot);
            spot.AddComponent<Oasis_PlantCtrl>()
                .Set("nextDateDurationText", Add<Text>("Timer" + i, spot))
                .Set("actionButtonText", Add<Text>("ActionText" + i, Make("ActionButton" + i, spot)))
                .Set("neededSeedsText", Add<Text>("NeededSeeds" + i, neededResources))
                .Set("nDatesToGiveText", Add<Text>("DatesToGive" + i, neededResources))
                .Set("nDatesRewardText", Add<Text>("DatesReward" + i, reward))
                .Set("treeStatusImage", Add<Image>("Tree" + i, spot))
                .Set("datesGivenSlider", Add<Slider>("GrowSlider" + i, spot))
                .Set("neededResources", neededResources).Set("Reward", reward);
        }

        Add<Oasis_RewardsManager>("RewardsManager")
            .Set("rewardHeader", Make("RewardHeader"))
            .Set("neededDatesSlider", Add<Slider>("RewardSlider"))
            .Set("neededDatesAmountText", Add<Text>("RewardPrice"))
            .Set("GetRewardButtonText", Add<Text>("GetRewardText", Make("GetRewardButton")));
    }

    // One builder for Level_1 to Level_9: the win panel's story is picked by the scene's number.
    static void Level()
    {
        GameObject player = Make("Player");
        player.tag = Tags.Player;
        Add<Collider>("Sword", player).gameObject.tag = "PlayerWeapon";

        GameObject canvas = Make("Canvas");
        GamePlayUI ui = canvas.AddComponent<GamePlayUI>();
        ui.PauseMenu = Make("PauseMenu", canvas, false);
        ui.WinPanel = Make("WinPanel", canvas, false);
        ui.LosePanel = Make("LosePanel", canvas, false);
        GameObject story = Make("Story", ui.WinPanel);
        story.AddComponent<Text>();
        ui.storyTxt = story.AddComponent<UIArabic>();
        ui.interactionImg = Add<Image>("InteractionImg", canvas).gameObject;
        ui.EagelEyeImg = Add<Image>("EagleEyeImg", canvas).gameObject;
        ui.attacImg = Add<Image>("AttackImg", canvas, false).gameObject;
        ui.StunObj = Add<Image>("StunImg", canvas, false).gameObject;

        HealthBarUI bars = canvas.AddComponent<HealthBarUI>();
        bars.healthbar = Add<Image>("HealthBar", canvas);
        bars.healthbar2 = Add<Image>("HealthBar2", canvas);

        Add<DamageDetection>("TrainingEnemy").gameObject.AddComponent<Collider>();

        FlowManager flow = Add<FlowManager>("FlowManager");
        flow.MainQuest = Make("MainQuest");
        foreach (TrainingInput input in new[] { TrainingInput.JoystickMovement, TrainingInput.EagleEye, TrainingInput.Dodge })
            Add<TrainingInputListener>(input.ToString(), flow.MainQuest, input == TrainingInput.JoystickMovement).Set("listeningFor", input);
        Add<TextManager>("TextManager").container = Make("DialogueBox", null, false);
        Add<InputManager>("InputManager");

        Add<ButtonsTween>("ButtonsTween", canvas);
        Add<Breath>("BreathButton", canvas);
        Add<ParticleSystem>("Particles").gameObject.AddComponent<StopParticles>();
    }
}
