/*
 * A base for networked scenarios, plus a deathmatch built on it. The deathmatch starts on the
 * spawn screen. A player's death brings that screen back after respawnDelay. Bots joining and
 * leaving are mirrored into PlayersStatistics. The first time any entry's score reaches
 * fragsForWin, Finish shows the Continue screen, cancels pending invokes, posts the local score to
 * the leaderboard and schedules EndGame. EndGame pauses the game, records the timer and
 * disconnects. The finished flag stops a second Finish and stops respawning after the match ends.
 */
using UnityEngine;

public class MultiplayerScenario : Scenario
{
    public Scenario.Map map;
    public string title;
}

public class DeathmatchScenario : MultiplayerScenario
{
    public int fragsForWin = 20;
    public float respawnDelay = 3.0f;
    public PlayerSpawner playerSpawner;
    public PlayersStatistics playersStatistics;
    public BotSpawner botSpawner;

    /// <summary>
    /// Set by Finish and by the leave button. It blocks re-finishing on disconnect or later score
    /// updates.
    /// </summary>
    private bool finished;

    void Start()
    {
        Player player = Player.Find();

        playerSpawner.onUnitSpawned += OnPlayerSpawned;
        player.SetSpawner(playerSpawner);

        playersStatistics.onUpdated += OnPlayersStatisticsUpdated;

        botSpawner.onBotConnected += OnBotConnected;
        botSpawner.onBotDisconnected += OnBotDisconnected;

        // Init HUD
        InitHUD();
    }

    void OnPlayerDisconnected(NetworkPlayer player)
    {
        if(Network.isServer)
        {
            Debug.Log("OnPlayerDisconnected");

            Network.RemoveRPCs(player);
            Network.DestroyPlayerObjects(player);

            // The NetworkPlayer's string form is parsed as the integer id used in the statistics
            // list.
            playersStatistics.RemovePlayer(int.Parse(player.ToString()));
        }
    }

    void OnDisconnectedFromServer()
    {
        // A dropped connection ends the match unless it has already finished.
        if(!finished)
            Finish();
    }

    void OnDisable()
    {
        // Clears the pause that EndGame sets, so it does not outlast this scenario.
        Game.pause = false;
    }

    private void OnBotDisconnected(MultiplayerBot bot)
    {
        playersStatistics.RemovePlayer(bot.id);
    }

    private void OnBotConnected(MultiplayerBot bot)
    {
        playersStatistics.AddPlayer(bot.id, bot.nickname);
    }

    private void OnPlayersStatisticsUpdated(PlayersStatistics statistics)
    {
        foreach(PlayersStatistics.PlayerInfo info in statistics.players)
        {
            // With fragsForWin 20, the first entry at 20 or more calls Finish once; break and the
            // flag stop any repeat.
            if(info.score >= fragsForWin && !finished)
            {
                Finish();
                break;
            }
        }
    }

    private void OnPlayerSpawned(Target target)
    {
        target.onDestroyed += OnPlayerDestroyed;
    }

    private void OnPlayerDestroyed(Target target)
    {
        // After the match ends, deaths no longer schedule a respawn screen.
        if(!finished)
        {
            target.onDestroyed -= OnPlayerDestroyed;

            Invoke("ShowSpawnScreen", respawnDelay);
        }
    }

    private void SpawnPlayer()
    {
        playerSpawner.SpawnPlayer(Player.planeType);
    }

    private void ShowSpawnScreen()
    {
        PlayersStatisticsScreen screen = PlayersStatisticsScreen.Find();
        if(screen != null)
            screen.Show(PlayersStatisticsScreen.State.Start);
    }

    private void InitHUD()
    {
        HUD hud = HUD.Find();
        if(hud != null)
        {
            // Init statistics menu
            PlayersStatisticsScreen statisticsMenu = PlayersStatisticsScreen.Find();
            if(statisticsMenu != null)
            {
                statisticsMenu.title = title;
                statisticsMenu.SetPlayerStatistics(playersStatistics);
                statisticsMenu.onLeaveClicked += (PlayersStatisticsScreen screen) =>{
                    // Set before loading the menu so a disconnect during the load does not call
                    // Finish.
                    finished = true;
                    Game.LoadMainMenu();
                };
                statisticsMenu.onBackClicked += (PlayersStatisticsScreen menu) =>{ menu.Back(); };
                statisticsMenu.onStartClicked += (PlayersStatisticsScreen screen) => { SpawnPlayer(); };
                statisticsMenu.onContinueClicked += (PlayersStatisticsScreen screen) => { Game.RestartLevel(); };

                hud.onMenuButtonClicked += (HUD obj) => { statisticsMenu.Show(PlayersStatisticsScreen.State.Info); };
            }
        }

        ShowSpawnScreen();
    }

    public override void Finish()
    {
        finished = true;

        PlayersStatisticsScreen statisticsMenu = PlayersStatisticsScreen.Find();
        if(statisticsMenu != null)
            statisticsMenu.Show(PlayersStatisticsScreen.State.Continue);

        // Cancels any pending ShowSpawnScreen so the respawn screen cannot cover the Continue
        // screen.
        CancelInvoke();

        Invoke("EndGame", respawnDelay);

        PlayersStatistics.PlayerInfo info = playersStatistics.GetPlayerByID(Player.id);
        if(info != null)
        {
            FragsLeaderboard leaderboard = FragsLeaderboard.Find();

            // Only a positive final score for the local player is added to the leaderboard.
            if(leaderboard != null && info.score > 0)
                leaderboard.AddFrags(info.score);
        }

        base.Finish();
    }

    private void EndGame()
    {
        Game.pause = true;
        // Overwrites Game.time with this match's elapsed time; the mission scenario adds to it
        // instead.
        Game.time = scenarioTimer.value;

        if(Network.isServer)
        {
            Server server = Server.Find();
            if(server.initialized)
                server.Disconnect();
        }
        else
        {
            Client client = Client.Find();
            if(client.state != Client.State.Disconnected)
                client.Disconnect();
        }
    }
}
