/*
 * Holds a team's spawner, the targets it keeps, and its connected players.
 */
using UnityEngine;
using System.Collections.Generic;

public class Team : MonoBehaviour
{
    public PlayerSpawner spawner;
    public List<Target> targets;
    public List<NetworkPlayer> players = new List<NetworkPlayer>();
}
