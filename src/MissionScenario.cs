/*
 * Runs a single-player mission. It sets up the pause menu and objective screen and subscribes to
 * mission success, mission failure and the player's destruction. Pressing start on the objective
 * screen unpauses the scenario timer, tells child MissionListeners the mission began and spawns
 * the player. The first outcome to arrive finishes the mission; later ones are ignored by the
 * finished flag. Finishing shows a message, plays a theme after THEME_DELAY and calls Finish after
 * DELAY, which shows statistics before raising onFinished.
 */
using UnityEngine;

public class MissionScenario : Scenario
{
    private const string MISSION_COMPLETED = "Mission completed";
    private const string MISSION_FAILED = "Mission failed";
    private const float THEME_DELAY = 2.9f;
    private const float DELAY = 3.0f;

    public string title = string.Empty;
    public string description = string.Empty;
    public string objectiveImagePath = string.Empty;
    public Mission mission;
    public MissionResult missionResult;
    public PlayerSpawner playerSpawner;
    public Scenario.Map map;

    private bool finished;

    public bool missionCompleted {
        get;
        private set;
    }

    public bool missionStarded {
        get;
        private set;
    }

    void Start()
    {
        HUD hud = HUD.Find();

        PauseMenu pauseMenu = PauseMenu.Find();
        if(pauseMenu != null)
        {
            pauseMenu.SetTitle(title);

            if(hud != null)
                hud.onMenuButtonClicked += (HUD obj) => { pauseMenu.Show(); };
        }

        // The player-spawn hook must be in place before the objective screen can trigger
        // SpawnPlayer.
        mission.onCompleted += OnMissionCompleted;
        mission.onFailed += OnMissionFialed;
        playerSpawner.onUnitSpawned += OnPlayerSpawned;

        Player player = Player.Find();
        if(player != null)
        {
            player.SetSpawner(playerSpawner);

            // Show objective screen
            ObjectiveScreen screen = ObjectiveScreen.Find();
            screen.title = title;
            screen.description = description;
            // An empty path leaves the screen's image untouched, and so does a path that
            // Resources.Load cannot load as a Texture.
            if(objectiveImagePath.Length > 0)
            {
                Texture image = Resources.Load(objectiveImagePath, typeof(Texture)) as Texture;
                if(image != null)
                    screen.image = image;
            }
            screen.onStarted += (ObjectiveScreen obj) => {
                scenarioTimer.pause = false;
                missionStarded = true;

                foreach(MissionListener listener in GetComponentsInChildren(typeof(MissionListener)))
                    listener.MissionStarted();

                playerSpawner.SpawnPlayer(Player.planeType);
            };
            screen.Show();
        }
    }

    private void OnMissionFialed(Mission mission)
    {
        FinishMission(false);
    }

    private void OnMissionCompleted(Mission mission)
    {
        FinishMission(true);
    }

    private void OnPlayerSpawned(Target unit)
    {
        // Destroying the spawned player ends the mission as a failure.
        unit.onDestroyed += OnPlayerDestroyed;
    }

    private void OnPlayerDestroyed(Target unit)
    {
        // Unsubscribes so the handler fires only once per spawned unit.
        unit.onDestroyed -= OnPlayerDestroyed;

        FinishMission(false);
    }

    private void FinishMission(bool completed)
    {
        if(!finished)
        {
            GameMessenger.Message(completed ? MISSION_COMPLETED : MISSION_FAILED, Vector2.up * 120.0f);

            // Stored before the Invokes run because PlayTheme later reads it to choose between the
            // victory and defeat themes.
            missionCompleted = completed;

            // The theme starts at 2.9 s, just before Finish runs at 3.0 s.
            Invoke("PlayTheme", THEME_DELAY);
            Invoke("Finish", DELAY);

            scenarioTimer.pause = true;
            finished = true;
            // Adds this mission's elapsed time to the running total in Game.time.
            Game.time += scenarioTimer.value;

            foreach(MissionListener listener in GetComponentsInChildren(typeof(MissionListener)))
                listener.MissionFinished();
        }
    }

    private void PlayTheme()
    {
        if(missionCompleted)
            SoundManager.PlayVictoryTheme();
        else
            SoundManager.PlayDefeatTheme();
    }

    public override void Finish()
    {
        Statistics statistics = Statistics.Find();
        if(statistics != null)
            statistics.Show(this);

        base.Finish();
    }

    void OnApplicationPause(bool pause)
    {
        // When the app resumes during a running mission, the pause menu is opened unless it is
        // already showing.
        if(!pause && missionStarded && !finished )
        {
            PauseMenu pauseMenu = PauseMenu.Find();
            if(pauseMenu != null && !pauseMenu.show)
                pauseMenu.Show();
        }
    }
}
