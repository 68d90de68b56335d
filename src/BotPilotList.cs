/*
 * Hands out bot nicknames per team without repeats. Each team's list is copied from the inspector
 * array on the first draw, and every draw removes a random name. PutNickname gives a name back
 * once its bot is gone. Any tag other than "Red" uses the green team.
 */
using System.Collections.Generic;
using UnityEngine;

public class BotPilotList : MonoBehaviour {
    
    const string RED = "Red";
    const string GREEN = "Green";

    public string[] redTeam;
    public string[] greenTeam;

    List<string> redTeamList;
    List<string> greenTeamList;

    /// <summary>
    /// Prefers an instance in the scene; otherwise it uses the component on the prefab loaded from
    /// Resources.
    /// </summary>
    public static BotPilotList Find() {
        BotPilotList list = (BotPilotList)FindObjectOfType(typeof(BotPilotList));
        if (list == null) {
            GameObject go = (GameObject)Resources.Load("BotPilotList");
            list = go.GetComponent<BotPilotList>();
        }
        return list;
    }
    
    public string GetNickname(string tag) {
        if (tag.Equals(RED)) {
            return GetRedTeamNickname();            
        } else {
            return GetGreenTeamNickname();
        }
    }

    public void PutNickname(string nickname, string tag) {
        if (tag.Equals(RED)) {
            // A name returned before that team's first draw is dropped, because only the first
            // draw builds the list.
            if (redTeamList != null) {
                redTeamList.Add(nickname);
            }
        } else {
            if (greenTeamList != null) {
                greenTeamList.Add(nickname);
            }
        }
    }

    private string GetRedTeamNickname() {
        if (redTeamList == null) {
            redTeamList = new List<string>(redTeam);
        }
        // The int overload of Random.Range excludes the upper bound, so the index is a valid
        // position while the list has names.
        int index = Random.Range(0, redTeamList.Count);
        string nickname = redTeamList[index];
        redTeamList.Remove(nickname);
        return nickname;
    }

    private string GetGreenTeamNickname() {
        if (greenTeamList == null) {
            greenTeamList = new List<string>(greenTeam);
        }
        int index = Random.Range(0, greenTeamList.Count);
        string nickname = greenTeamList[index];
        greenTeamList.Remove(nickname);
        return nickname;
    }
}
