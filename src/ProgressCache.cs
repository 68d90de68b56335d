/*
 * Keeps local copies of achievement and leaderboard values as one text string per kind in
 * PlayerPrefs. Every add loads the whole map, sets or replaces one entry and writes the whole
 * string back. Entries are written in the dictionary's enumeration order. Both formats are
 * id&value; repeated, and clearing deletes the key.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProgressCache {
    private const string ACHIEVEMENTS_CACHE = "AchievementsCache";
    private const string LEADERBOARDS_CACHE = "LeaderboardsCache";

    /// <summary>
    /// Ids must not contain ';' or '&amp;', since parsing splits on them and would drop or misread
    /// the entry.
    /// </summary>
    private const char ELEMENT_SEPARATOR = ';';
    private const char VALUE_SEPARATOR = '&';

    public static Dictionary<string, double> LoadAchievements() {
        if (PlayerPrefs.HasKey(ACHIEVEMENTS_CACHE)) {
            string data = PlayerPrefs.GetString(ACHIEVEMENTS_CACHE);
            return ParseAchievements(data);
        } 
        // With nothing cached, callers get an empty map rather than null.
        return new Dictionary<string, double>();
    }
    
    /// <summary>
    /// Loading first keeps every other cached entry; the new value replaces an old one even if
    /// smaller.
    /// </summary>
    public static void AddAchievement(string id, double value) {
        Dictionary<string, double> achievements = LoadAchievements();
        if (achievements.ContainsKey(id)) {
            achievements[id] = value;
        } else {
            achievements.Add(id, value);
        }
        PlayerPrefs.SetString(ACHIEVEMENTS_CACHE, AchievementsToString(achievements));
    }
    
    public static void ClearAchievementsCache() {
        if (PlayerPrefs.HasKey(ACHIEVEMENTS_CACHE)) {
            PlayerPrefs.DeleteKey(ACHIEVEMENTS_CACHE);
        }
    }
    
    private static Dictionary<string, double> ParseAchievements(string data) {
        Dictionary<string, double> achievements = new Dictionary<string, double>();            
        // The trailing separator leaves an empty last element, which splits into one part and
        // fails the length check. Example: "a&3;b&5;" gives a=3 and b=5.
        string[] dataArray = data.Split(ELEMENT_SEPARATOR);
        foreach (string element in dataArray) {
            string[] elementArray = element.Split(VALUE_SEPARATOR);
            if (elementArray.Length == 2) {
                achievements.Add(elementArray[0], double.Parse(elementArray[1]));                                                 
            }
        }
        return achievements;
    }
    
    private static string AchievementsToString(Dictionary<string, double> dictionary) {
        string serialized = string.Empty;
        foreach (string key in dictionary.Keys) {
            // Placeholders 2 and 3 take the separators, so id "a" with value 3 becomes "a&3;".
            serialized += string.Format("{0}{2}{1}{3}", key, dictionary[key].ToString(), VALUE_SEPARATOR, ELEMENT_SEPARATOR);
        }
        return serialized;
    }
    
    /// <summary>
    /// Same scheme as achievements, but values are longs and are read with long.Parse.
    /// </summary>
    public static Dictionary<string, long> LoadLeaderboards() {
        if (PlayerPrefs.HasKey(LEADERBOARDS_CACHE)) {
            string data = PlayerPrefs.GetString(LEADERBOARDS_CACHE);
            return ParseLeaderboards(data);
        } 
        return new Dictionary<string, long>();
    }
    
    public static void AddLeaderboards(string id, long value) {
        Dictionary<string, long> leaderboards = LoadLeaderboards();
        if (leaderboards.ContainsKey(id)) {
            leaderboards[id] = value;
        } else {
            leaderboards.Add(id, value);
        }
        PlayerPrefs.SetString(LEADERBOARDS_CACHE, LeaderboardsToString(leaderboards));
    }
    
    public static void ClearLeaderboardsCache() {
        if (PlayerPrefs.HasKey(LEADERBOARDS_CACHE)) {
            PlayerPrefs.DeleteKey(LEADERBOARDS_CACHE);
        }
    }
    
    private static Dictionary<string, long> ParseLeaderboards(string data) {
        Dictionary<string, long> leaderboards = new Dictionary<string, long>();            
        string[] dataArray = data.Split(ELEMENT_SEPARATOR);
        foreach (string element in dataArray) {
            string[] elementArray = element.Split(VALUE_SEPARATOR);
            if (elementArray.Length == 2) {
                leaderboards.Add(elementArray[0], long.Parse(elementArray[1]));                                                 
            }
        }
        return leaderboards;
    }
    
    private static string LeaderboardsToString(Dictionary<string, long> dictionary) {
        string serialized = string.Empty;
        foreach (string key in dictionary.Keys) {
            serialized += string.Format("{0}{2}{1}{3}", key, dictionary[key].ToString(), VALUE_SEPARATOR, ELEMENT_SEPARATOR);
        }
        return serialized;
    }

}
