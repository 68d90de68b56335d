// The Boot scene: Boot with its save-data patches, the free version, then the menu scene; and the
// achievements and the projector's hum, which stay for every scene after it.
using UnityEngine;

public static class BootScene {
	public static void Build() {
		GameObject go = Kit.Make("Boot");
		Boot boot = go.AddComponent<Boot>();
		AchievementsTransformPatch achievements = go.AddComponent<AchievementsTransformPatch>();
		achievements.achievements = new[] {
			new AchievementsTransformPatch.AchievementTransform {oldName = "Kills", newName = "Multikill"}
		};
		MissionStatusPatch status = go.AddComponent<MissionStatusPatch>();
		status.status = MissionData.Status.Open;
		status.missionIndex = 1;
		OpenMissionPatch open = go.AddComponent<OpenMissionPatch>();
		open.missionIndex = 2;
		boot.patches = new Patch[] {achievements, status, open};
		boot.sceneName = Game.mainMenuScene;
		boot.freeVersion = true;
		boot.debugMode = false;
		GameData.Achievements(Kit.Make("Achievements"));
		ProjectorEffect projector = Kit.Make<ProjectorEffect>("Projector");
		projector.audioSource = projector.gameObject.AddComponent<AudioSource>();
		projector.audioSource.volume = 0;
		projector.loopClip = Kit.Clip("projector", 2);
	}
}
