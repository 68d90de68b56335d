/*
 * Keeps the running score for a points-based mission and is the delegate its elements report to.
 * Start passes itself to each element and then draws the score on the info bar. Totals add every
 * element's end bonus to the running points, and that total chooses the medal status.
 */
using UnityEngine;

public class MissionPointsResult : MissionResult, PointsLogicDelegate {
	
	public const int AircraftBonus = 250;
	public const int InfantryBonus = 50;
	public const int StructureBonus = 500;
	public const int VehiclesBonus = 150;
	
	private const int POINTS_NUMBERS = 4;
	private const float FLASH_DELAY = 0.25f;
	
	public int					points;
	
	public PointsLogicElement[]	elements;
	
	private InfoBar	infoBar;

	public int			awesomePoints = 75;
	public int			greatPoints = 50;
	public int			goodPoints = 1;

	private string 		awesomeTip = "Points need for 3 medals : {0}";
	private string 		greatTip = "Points need for 2 medals : {0}";    
	
	void Start () {
		foreach(PointsLogicElement element in elements) {
			element.Init(this);
		}
		infoBar = InfoBar.Find();
		UpdateInfo();
	}
	
	/// <summary>
	/// The result is never below Good; with the defaults, 49 points give Good, 50 give Great and 75
	/// or more give Awesome.
	/// </summary>
	public override MissionData.Status GetMissionStatus () {
		int points = GetPoints();
		if(points >= awesomePoints) return MissionData.Status.Awesome;
		if(points >= greatPoints) return MissionData.Status.Great;
		return MissionData.Status.Good;
	}
	public override string GetPointsText () {
		return string.Format("Your points : {0}", points);
	}
	
	public override string GetBonusText () {
		int bonusPoints = 0;
		foreach(PointsLogicElement element in elements) {
			bonusPoints += element.GetBonusPoints();
		}
		return string.Format("Mission bonus : {0}", bonusPoints);
	}
	
	public override string GetTotalPointsText () {
		return string.Format("Total points : {0}", GetPoints());
	}
	
	/// <summary>
	/// Below Awesome, the tip names the next threshold. At Awesome it compares against the stored
	/// highscore of the mission index saved by MissionLoader.
	/// </summary>
	public override string GetTipText () {
		MissionData.Status status = GetMissionStatus();
		if(status == MissionData.Status.Good)
			return string.Format(greatTip, greatPoints);
		if(status == MissionData.Status.Great)
			return string.Format(awesomeTip, awesomePoints);

		CampaignData campaignData = CampaignData.Find();
		MissionData missionData = campaignData.missionData[MissionLoader.mission];
		
		int points = GetPoints();
		int bestPoints = missionData.highscore;
		
		if(points >= missionData.highscore)
			return "New record";
		
		return string.Format("Best score : {0}", bestPoints);
	}
	
	public override int 	GetPoints () {
		int points = this.points;
		foreach(PointsLogicElement element in elements) {
			points += element.GetBonusPoints();
		}
		return points;
	}
	
	public void IncreasePoints (int value) {
		points += value;
		UpdateInfo();
	}
	
	public void DecreasePoints (int value) {
		// Clamps at zero, so taking 30 from 20 leaves 0.
		points = Mathf.Clamp(points-value, 0, int.MaxValue);
		UpdateInfo();
	}
		
	private void UpdateInfo () {
		if(infoBar != null) {
			string zeros = string.Empty;
			int pValue = points;
			// Pads to five digits: 42 gets three zeros and shows as 00042, while 12345 breaks at
			// once and shows unchanged.
			for(int j = POINTS_NUMBERS; j > 0; j--) {
				if(pValue >= Mathf.Pow(10, j)) break;
				zeros += "0";
			}
			infoBar.text = string.Format("{0}{1}", zeros, pValue);
			infoBar.SetHighlight(FLASH_DELAY);
		}
	}
}
