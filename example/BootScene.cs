// The Boot scene, the first of every start: Boot with its save-data patches, the free version, then
// the first scene (the menu unless the start names another); and the achievements and the
// projector's hum, which stay for every scene after it.
using UnityEngine;

public static class BootScene {
	public static void Build(string sceneName) {
		GameObject go = Kit.Make("Boot");
		Boot boot = go.AddComponent<Boot>();
		AchievementsTransformPatch achievements = go.AddComponent<AchievementsTransformPatch>();
		achievements.achievements = new[] {
			new AchievementsTransformPatch.AchievementTransform {oldName = "Kills", newName = "Multikill"}
		};
		// Both patches are for the third mission, which an old save has not played: its status is
		// cleared, then it opens where the second mission is completed.
		MissionStatusPatch status = go.AddComponent<MissionStatusPatch>();
		status.status = MissionData.Status.Close;
		status.missionIndex = 2;
		OpenMissionPatch open = go.AddComponent<OpenMissionPatch>();
		open.missionIndex = 2;
		boot.patches = new Patch[] {achievements, status, open};
		boot.sceneName = sceneName;
		boot.freeVersion = true;
		boot.debugMode = false;
		GameData.Achievements(Kit.Make("Achievements"));
		ProjectorEffect projector = Kit.Make<ProjectorEffect>("Projector");
		projector.audioSource = projector.gameObject.AddComponent<AudioSource>();
		projector.audioSource.volume = projector.maxVolume;
		projector.loopClip = Kit.Clip("projector", 2);
	}
}
