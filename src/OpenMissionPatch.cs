/*
 * One-time patch that opens mission missionIndex when the mission before it is completed and it is
 * still closed, then marks itself done. missionIndex must be at least 1. The context menu command
 * clears the flag so the patch runs again.
 */
using UnityEngine;

public class OpenMissionPatch : Patch {    
    public string key = "OpenMission";
    public int missionIndex = 20;

    public override void Apply() {
        if (!PlayerPrefs.HasKey(key)) {
            CampaignData campaignData = CampaignData.Find();           
            MissionData previousMission = campaignData.missionData[missionIndex - 1];
            MissionData mission = campaignData.missionData[missionIndex];
            if (previousMission.completed && !mission.open) {
                mission.status = MissionData.Status.Open;
            }
            PlayerPrefs.SetInt(key, 1);
        }
    }
    
    [ContextMenu("Reset cache")]
    void ResetCache() {
        PlayerPrefs.DeleteKey(key);
    }
}
