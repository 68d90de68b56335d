/*
 * Base for every scenario. Find locates it by tag. Each instance reports itself through the static
 * onLoaded in Awake, so subscribers hear of each scenario as its scene loads. Finish raises
 * onFinished; subclasses extend it and then call base.Finish.
 */
using UnityEngine;
using System;

public class Scenario : MonoBehaviour {

    private const string TAG = "Scenario";

    public enum Campaign
    {
        Mission1,
        Mission2,
        Mission3,
        Mission4,
        Mission5,
        Mission6,
        Mission7,
        Mission8,
        Mission9,
        Mission10,
        Mission11,
        Mission12,
        Mission13,
        Mission14,
        Mission15,
        Mission16,
        Mission17,
        Mission18,
        Mission19,
        Mission20,
        Mission21,
        Mission22,
        Mission23,
        Mission24,
        Mission25,
        Mission26,
        Mission27,
        Mission28,
        MissionFinal
    }

    public enum Multiplayer
    {
        Deathmatch,
        Assault
    }

    public enum Map
    {
        Map1,
        Map2,
        Map3,
        Map4,
        Map5,
        Map6,
        Map7,
        Map8,
        Map9,
        Map10,
        Map11,
        Map12,
        Map13,
        Map14,
        Map15
    }

    /// <summary>
    /// Static, so its subscribers stay attached across scene loads and scenario instances.
    /// </summary>
    public static event Action<Scenario> onLoaded;
    public event Action<Scenario> onFinished;

    public ScenarioTimer scenarioTimer;

    public static Scenario Find()
    {
        GameObject subsystem = GameObject.FindWithTag(TAG);
        return subsystem != null ? subsystem.GetComponent<Scenario>() : null;
    }

    void Awake()
    {
        if(onLoaded != null)
            onLoaded(this);
    }

    public virtual void Finish()
    {
        // Raises onFinished on each call; callers in subclasses use their own flags to avoid
        // repeats.
        if(onFinished != null)
            onFinished(this);
    }

    /// <summary>
    /// The end of an assault round, invoked by name: the outcome is shown and played, then the
    /// scenario finishes.
    /// </summary>
    protected void Victory()
    {
        GameMessenger.Message("Victory", Vector2.up * 120.0f);
        SoundManager.PlayVictoryTheme();
        Finish();
    }

    /// <summary>
    /// The losing end of an assault round, invoked by name in the same way as Victory.
    /// </summary>
    protected void Defeat()
    {
        GameMessenger.Message("Defeat", Vector2.up * 120.0f);
        SoundManager.PlayDefeatTheme();
        Finish();
    }
}
