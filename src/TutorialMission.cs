/*
 * Runs tutorial stages one at a time from mission start. The first stage in the list is
 * initialized and removed when it completes, then the next one follows; an empty list completes
 * the mission.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialMission : Mission, MissionListener {

	public List<TutorialStage>	stages;
	
	public void MissionStarted () {
		InitStage();
	}
	public void MissionFinished () {
	}
	
	void InitStage () {
		if(stages.Count > 0) {
			TutorialStage stage = stages[0];
			stage.onCompleted += OnStageCompleted;
			stage.Init();
		}
		else {
			Complete();
		}
	}
	
	void OnStageCompleted (TutorialStage stage) {
		stage.onCompleted -= OnStageCompleted;
		stages.Remove(stage);
		InitStage();
	}
}
