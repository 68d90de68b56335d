/*
 * Runs a networked team game built around targets. Each player picks a team through TeamSelection.
 * A buffered RPC then adds that player to the team on every machine, including machines that join
 * later. The server watches every team's targets and sends the index of the first team whose list
 * empties to all machines as the winner. Each machine then compares that index with its own team:
 * clients disconnect, and Victory or Defeat runs after DELAY.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiplayerAssaultScenario : Scenario
{
    private const float DELAY = 1.0f;

    public NetworkView network;
    public PlayerSpawnController playerSpawnController;
    public Team[] teams;

    /// <summary>
    /// The team this machine's player chose. RPCSetWinner compares the winning index against it.
    /// </summary>
    private int playerTeamIndex;

    void Start()
    {
        if (Network.isServer)
        {
            foreach (Team team in teams)
            {
                foreach (Target target in team.targets)
                    target.onDestroyed += OnTargetDestroyed;
            }
        }

        // Every machine, server included, shows team selection for its own player.
        InitPlayer (Network.player);
    }

    void OnPlayerDisconnected(NetworkPlayer player)
    {
        if (Network.isServer)
        {
            foreach(Team team in teams)
            {
                // Removes the player from the first team that contains it, then clears its
                // buffered RPCs and network objects.
                if(team.players.Contains(player))
                {
                    team.players.Remove(player);
                    break;
                }
            }

            Network.RemoveRPCs(player);
            Network.DestroyPlayerObjects(player);
        }
    }

    private void InitPlayer(NetworkPlayer networkPlayer)
    {
        TeamSelection teamSelection = TeamSelection.Find ();

        // Team sizes come from the players lists that the buffered RPCs have filled so far.
        int[] teamsSize = new int[teams.Length];
        for(int i = 0; i < teams.Length; ++i)
            teamsSize[i] = teams[i].players.Count;
        teamSelection.SetTeamsSize(teamsSize);

        // Show menu for select team
        teamSelection.onTeamSelected += (int teamIndex) => {
            Player player = Player.Find();
            PlayerSpawner spawner = teams[teamIndex].spawner;
            player.SetSpawner(spawner);
            playerSpawnController.Init(spawner);

            // AllBuffered also reaches late joiners, so their team lists include this player.
            network.RPC("RPCSetPlayerToTeam", RPCMode.AllBuffered, networkPlayer, teamIndex);
            playerTeamIndex = teamIndex;
        };
        teamSelection.Show ();
    }

    /// <summary>
    /// Returns the lowest-index team with the fewest players: counts {2, 1, 1} give 1. With no
    /// teams it returns 0.
    /// </summary>
    private int GetTeamIndexWithMinPlayers()
    {
        int teamIndex = 0;
        int minPlayers = int.MaxValue;

        for(int i = 0; i < teams.Length; ++i)
        {
            int playerCount = teams[i].players.Count;
            if(playerCount < minPlayers)
            {
                minPlayers = playerCount;
                teamIndex = i;
            }
        }

        return teamIndex;
    }

    private void OnTargetDestroyed(Target target)
    {
        for(int i = 0; i < teams.Length; ++i)
        {
            List<Target> targets = teams[i].targets;
            // Each destroyed target is removed from its owning team; when that list reaches zero,
            // the team's index is sent as the winner.
            if(targets.Contains(target))
            {
                targets.Remove(target);
                if(targets.Count == 0)
                    SetWinner(i);
                break;
            }
        }	
    }

    private void SetWinner(int teamIndex)
    {
        network.RPC("RPCSetWinner", RPCMode.All, teamIndex);
    }

    [RPC]
    public void RPCSetPlayerToTeam(NetworkPlayer networkPlayer, int teamIndex)
    {
        // Out-of-range indexes are ignored, so a bad RPC cannot throw.
        if(teamIndex < 0 || teamIndex >= teams.Length)
            return;

        teams[teamIndex].players.Add(networkPlayer);
    }

    [RPC]
    public void RPCSetWinner(int teamIndex)
    {
        if(Network.isClient)
        {
            Client client = Client.Find();
            if(client != null)
                client.Disconnect();
        }

        // Victory and Defeat are invoked by name on the Scenario base after DELAY seconds.
        Invoke(teamIndex == playerTeamIndex ? "Victory" : "Defeat", DELAY);
    }
}
