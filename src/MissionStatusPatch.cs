/*
 * One-time patch that sets mission missionIndex to status. The key flag is written even when no
 * campaign data is found, so the patch is not retried.
 */
using UnityEngine;

public class MissionStatusPatch : Patch {

    public MissionData.Status status;
    public string key = "UpdateMissionStatus";
    public int missionIndex = 20;

    public override void Apply() {
        if (!PlayerPrefs.HasKey(key)) {
            CampaignData data = CampaignData.Find();
            if (data != null) {
                data.missionData[missionIndex].status = status;
            }            
            PlayerPrefs.SetInt(key, 1);
        }
    }
}
