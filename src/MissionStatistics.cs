/*
 * Builds the end-of-mission results screen for a campaign mission. On Show(scenario) it labels the
 * result as victory or defeat. On victory it records the medal status and highscore in the
 * mission's data, fills in the point texts and pushes the medal and highscore totals to any
 * leaderboards it finds. Next works only when a next mission exists and is open, and a newly
 * unlocked plane may be offered before the screen appears. The game is paused while the screen is
 * up and unpaused on disable; pressing and releasing Escape while it is shown returns to the
 * campaign screen.
 */
using UnityEngine;


public class MissionStatistics : Statistics {
    public UIText title;
    public UIText points;
    public UIText bonusPoints;
    public UIText totalPoints;
    public UIText tip;
    public UIIndicator status;

    public UIButton missionsButton;
    public UIButton replayButton;
    public UIButton nextButton;

    bool isFocused;

    void Start()
    {
        replayButton.onClicked += (button) =>
        {
            Game.RestartLevel();
        };

        missionsButton.onClicked += (button) =>
        {
            Game.LoadCampaignScreen();
        };
    }

    public override void Show(Scenario scenario)
    {
        MissionScenario targetScenario = (MissionScenario)scenario;
        title.text = string.Format("{0}", targetScenario.missionCompleted ? "VICTORY" : "DEFEAT");

        CampaignData campaignData = CampaignData.Find();
        // The mission is picked by the static MissionLoader.mission index, not taken from the
        // scenario.
        MissionData missionData = campaignData.missionData[MissionLoader.mission];

        if (targetScenario.missionCompleted)
        {
            MissionResult missionResult = targetScenario.missionResult;
            MissionData.Status missionStatus = missionResult.GetMissionStatus();

            // UpdateStatus and UpdateHighscore run before the leaderboard updates below, which
            // read Player.medalCount and campaignData.highscore.
            missionData.UpdateStatus(missionStatus);
            missionData.UpdateHighscore(missionResult.GetPoints());

            status.SetState(MissionData.GetMedalCountFromStatus(missionStatus));

            points.text = missionResult.GetPointsText();
            bonusPoints.text = missionResult.GetBonusText();
            totalPoints.text = missionResult.GetTotalPointsText();
            tip.text = missionResult.GetTipText();

            MedalsLeaderboard medalsLeaderboard = MedalsLeaderboard.Find();

            // Each leaderboard is optional; a missing one is skipped.
            if (medalsLeaderboard != null)
                medalsLeaderboard.UpdateScoreIfNeed(Player.medalCount);

            HighscoresLeaderboard highscoresLeaderboard = HighscoresLeaderboard.Find();

            if (highscoresLeaderboard != null)
                highscoresLeaderboard.UpdateScoreIfNeed(campaignData.highscore);
        }
        else
        {
            status.SetState(0);
            points.text = string.Empty;
            bonusPoints.text = string.Empty;
            totalPoints.text = string.Empty;
            tip.text = string.Empty;
        }

        if (missionData.nextMission != null && missionData.nextMission.open)
        {
            // The lambda captures missionData, so Next loads that mission's successor.
            nextButton.onClicked += (button) =>
            {
                missionData.nextMission.Load();
            };
        }
        else
        {
            nextButton.disable = true;
        }

        // A positive plane type found for the current medal count with state 0 is set to state 1
        // before any dialog opens.
        int planeType = AirplaneData.FindPlaneWithState(Player.medalCount, 0);

        if (planeType > 0)
        {
            AirplaneData.SetPlaneState(planeType, 1);

            // If a new plane unlocks that is not the current plane, the screen is shown only after
            // its dialog closes, whatever the choice; for the current plane it is shown at once.
            if (Player.planeType != planeType)
            {
                NewPlaneDialog newPlaneDialog = NewPlaneDialog.Show(planeType);

                newPlaneDialog.onClosed += (NewPlaneDialog dialog, bool selected) =>
                {
                    if (selected)
                    {
                        // Only a confirmed choice changes the player's plane.
                        Player.planeType = planeType;
                    }

                    Show();
                };
            }
            else
            {
                Show();
            }
        }
        else
        {
            Show();
        }

        // Pause is set after the screen or dialog has been shown; OnDisable clears it.
        Game.pause = true;        
    }

    new public void Show()
    {
        UIStatesController root = rootControler as UIStatesController;

        root.Show("Statistics");
    }

    void OnDisable()
    {
        Game.pause = false;
    }

    void Update()
    {
        // Escape must go down and then come up while the screen is shown; a release on its own
        // does nothing.
        if (show)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                isFocused = true;
            }

            if (isFocused && Input.GetKeyUp(KeyCode.Escape))
            {
                isFocused = false;
                Game.LoadCampaignScreen();                
            }
        }
    }
}
