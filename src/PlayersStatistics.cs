/*
 * Keeps the match's player list and scores, with the server as owner of the list. On the server,
 * AddPlayer appends an entry and sends the serialized list to the other machines. On clients,
 * AddPlayer asks the server, which skips an id it already holds. Frag bonuses received from
 * FragsController change the matching entry's score, and the new score is sent to every machine.
 * Listeners of onUpdated hear of each list or score change.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PlayersStatistics : MonoBehaviour
{
    public NetworkView network;
    public List<PlayerInfo> players;

    private FragsController fragsController;

    public event Action<PlayersStatistics> onUpdated;

    void Start()
    {
        fragsController = FragsController.Find();
        if(fragsController != null)
            fragsController.onAddedFragBonus += OnAddedFragBonus;

        // Registers the local player on startup: directly on the server, or through the server RPC
        // on a client.
        AddPlayer(Player.id, Player.nickname);
    }

    private void OnAddedFragBonus(int owner, FragsController.FragType fragType, int points)
    {
        PlayerInfo info = GetPlayerByID(owner);
        if(info != null)
        {
            // Points can be negative and lower the score. The RPC goes to all machines, including
            // this one, and each raises onUpdated.
            info.score += points;
            network.RPC("RPCStatisticsUpdated", RPCMode.All, info.id, info.score);
        }
    }

    public void AddPlayer(int id, string nickname)
    {
        if(Network.isServer)
        {
            // The server path appends without checking for an existing id. Duplicate ids are
            // filtered out only in RPCAddPlayer.
            players.Add(new PlayerInfo(id, nickname));

            if(onUpdated != null)
                onUpdated(this);

            network.RPC("RPCPlayersListUpdated", RPCMode.Others, PlayerInfo.ListToString(players));
        }
        else
        {
            network.RPC("RPCAddPlayer", RPCMode.Server, id, nickname);
        }
    }

    public void RemovePlayer(int id)
    {
        // Sends the list only when an entry with that id was actually removed.
        if(Network.isServer && RemovePlayerWithID(id))
            network.RPC("RPCPlayersListUpdated", RPCMode.Others, PlayerInfo.ListToString(players));
    }

    public PlayerInfo GetPlayerByID(int id)
    {
        foreach(PlayerInfo info in players)
        {
            if(info.id == id)
                return info;
        }
        return null;
    }

    [RPC]
    public void RPCPlayersListUpdated(string data)
    {
        // Replaces the whole list with the server's copy, so any local scores are dropped.
        players = new List<PlayerInfo>(PlayerInfo.ParseArray(data));

        if(onUpdated != null)
            onUpdated(this);
    }

    [RPC]
    public void RPCStatisticsUpdated(int id, int score)
    {
        PlayerInfo info = GetPlayerByID(id);
        if(info != null)
            info.score = score;

        if(onUpdated != null)
            onUpdated(this);
    }

    [RPC]
    public void RPCAddPlayer(int id, string nickname)
    {
        if(!ContainsPlayerWithID(id))
            AddPlayer(id, nickname);
    }

    private bool ContainsPlayerWithID(int id)
    {
        foreach(PlayerInfo info in players)
        {
            if(info.id == id)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Removes the first entry with the id and reports whether one was found.
    /// </summary>
    private bool RemovePlayerWithID(int id)
    {
        for(int i = 0; i < players.Count; ++i)
        {
            if(players[i].id == id)
            {
                players.Remove(players[i]);
                return true;
            }
        }
        return false;
    }

    [Serializable]
    public class PlayerInfo
    {
        /// <summary>
        /// Fields are joined with ':' and entries with ';'. The nickname is escaped so that neither
        /// character can split it.
        /// </summary>
        private const char SEPARATOR = ':';
        private const char ARRAY_SEPARATOR = ';';

        public int id;
        public string nickname;
        public int score;

        public PlayerInfo(int id, string nickname)
        {
            this.id = id;
            this.nickname = nickname;
        }

        public PlayerInfo(int id, string nickname, int score) : this(id, nickname)
        {
            this.score = score;
        }

        /// <summary>
        /// The nickname's '%' and separators travel escaped as %25, %3A and %3B, so any nickname
        /// comes back whole.
        /// </summary>
        public override string ToString()
        {
            string escapedNickname = nickname.Replace("%", "%25").Replace(":", "%3A").Replace(";", "%3B");
            // Produces "id:nickname:score". For example, id 3, nickname "a:b" and score 5 give
            // "3:a%3Ab:5".
            return string.Format("{1}{0}{2}{0}{3}", SEPARATOR, id, escapedNickname, score);
        }

        public static PlayerInfo Parse(string text)
        {
            string[] parts = text.Split(SEPARATOR);
            // Anything that doesn't split into exactly three parts returns null. int.Parse throws
            // on a non-numeric id or score.
            if(parts.Length == 3)
                return new PlayerInfo(int.Parse(parts[0]), Uri.UnescapeDataString(parts[1]), int.Parse(parts[2]));

            return null;
        }

        public static string ListToString(List<PlayerInfo> list)
        {
            string result = string.Empty;
            for(int i = 0; i < list.Count; ++i)
            {
                result += list[i].ToString();
                // The separator goes only between entries: two players give "1:a:0;2:b:4".
                if(i < list.Count - 1)
                    result += ARRAY_SEPARATOR;
            }
            return result;
        }

        public static PlayerInfo[] ParseArray(string text)
        {
            // Each item is parsed on its own, and bad items become null entries. An empty string
            // yields a one-element array that holds null.
            string[] items = text.Split(ARRAY_SEPARATOR);
            PlayerInfo[] result = new PlayerInfo[items.Length];
            for(int i = 0; i < result.Length; ++i)
                result[i] = Parse(items[i]);
            return result;
        }
    }
}
