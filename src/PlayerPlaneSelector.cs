/*
 * Lets the player browse planes with the left and right buttons, showing each model and its stats.
 * A plane becomes the player's plane type only if its price is within the medal count or debug
 * mode is on. Otherwise its price is shown and the tap zone is disabled.
 */
using UnityEngine;

public class PlayerPlaneSelector : UIController
{
	public UIButton leftButton;

	public UIButton rightButton;

	public UIView infoIcon;

	public UIText info;

	public UITapZone airplaneTapZone;

	public MedalsInfo medalsInfo;

	public PlaneModel planeModel;

	public PlaneParams planeParams;

	private int medalCount;

	private int modelIndex;

	private AirplaneData airplaneData;

	void Start() {
		leftButton.onClicked += (UIButton a) => {
			SelectAirplane(modelIndex-1, true);
		};

		rightButton.onClicked += (UIButton a) => {
			SelectAirplane(modelIndex+1, true);
		};

		airplaneData = AirplaneData.Find();

		medalCount = Player.medalCount;
		medalsInfo.count = medalCount;

		modelIndex = Player.planeType;
		SelectAirplane(modelIndex);
	}

	public void SelectAirplane(int airplaneIndex, bool animate = false) {
		modelIndex = airplaneIndex;

		AirplaneData.AirplaneInfo ai = airplaneData.airplaneList[modelIndex];

		// For example, with 5 medals a plane priced 8 shows "8" and is not stored.
		if(Game.debugMode || ai.price <= medalCount) {
			Player.planeType = modelIndex;
			info.text = string.Empty;
			infoIcon.renderer.enabled = false;
			airplaneTapZone.disable = false;
		}
		else {
			info.text = string.Format("{0}", ai.price);
			infoIcon.renderer.enabled = true;
			airplaneTapZone.disable = true;
		}

		planeModel.SetModel(modelIndex, animate);
		planeParams.SetParams(ai.name, ai.armor, ai.speed, ai.attack);

		// The arrows disable at the first and last model index.
		leftButton.disable = modelIndex == 0;
		rightButton.disable = modelIndex == (planeModel.modelCount - 1);
	}
}
