/*
 * Copies saved achievement progress from old PlayerPrefs keys to new ones once per install. Each
 * oldName value is written under its newName only when it is larger. The key flag then marks the
 * migration as done.
 */
using UnityEngine;

public class AchievementsTransformPatch : Patch {
    public AchievementTransform[] achievements;
    public string key = "AchievementsPatch";

    public override void Apply() {
        if (!PlayerPrefs.HasKey(key)) {
            foreach (AchievementTransform achievement in achievements) {
                if (PlayerPrefs.HasKey(achievement.oldName)) {
                    float oldValue = PlayerPrefs.GetFloat(achievement.oldName);
                    // A missing new key counts as 0, so an old value of 0 or less is never copied.
                    float newValue = PlayerPrefs.HasKey(achievement.newName) ? PlayerPrefs.GetFloat(achievement.newName) : 0;
                    if (oldValue > newValue) {
                        PlayerPrefs.SetFloat(achievement.newName, oldValue);
                    }
                }
            }            
            PlayerPrefs.SetInt(key, 1);
        }
    }

    [System.Serializable]
    public class AchievementTransform {
        public string oldName;
        public string newName;
    } // AchievementTransform
}
