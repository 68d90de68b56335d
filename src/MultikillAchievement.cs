using UnityEngine;

public class MultikillAchievement : Achievement
{
	public FragsController.FragType fragType;
	public int count=1;

	private FragsController fragsController;
	private float time;
	private int killCount;


	public MultikillAchievement()
	{
	}

	private void Awake()
	{
		if(!completed)
			Scenario.onLoaded += OnScenarioLoaded;
	}

	private void OnScenarioLoaded(Scenario scenario)
	{
		// Only the scene's own scenario counts: one inside it (an assault inside a mission) would
		// hear the frags twice, and its end would end the listening.
		if(scenario!=Scenario.Find())
			return;
		scenario.onFinished+=OnScenarioFinished;

		fragsController=FragsController.Find();
		if(fragsController!=null)
			fragsController.onAddedFragBonus+=OnAddedFragBonus;

		killCount=0;
	}

	private void OnScenarioFinished(Scenario scenario)
	{
		scenario.onFinished-=OnScenarioFinished;
		if(fragsController!=null)
			fragsController.onAddedFragBonus-=OnAddedFragBonus;
	}

	private void OnAddedFragBonus(int ownerID,FragsController.FragType fragType,int points)
	{
		if(fragType==this.fragType&&Player.id==ownerID)
		{
			// Kills credited in the same frame share one Time.time, so equality groups them into a
			// single multikill.
			if(time!=Time.time)
			{
				// A kill at a new instant starts a fresh group, which this kill then counts in.
				killCount=0;
				time=Time.time;
			}
			killCount++;
			if(killCount>=count)
			{
				UpdateProgress(1f);
				AchievementDialog.Show(title);
				Player.UpdateMedalCount();

				fragsController.onAddedFragBonus-=OnAddedFragBonus;
				fragsController=null;
				// Dropping the static handler stops re-arming in later matches.
				Scenario.onLoaded-=OnScenarioLoaded;
			}
		}
	}
}
