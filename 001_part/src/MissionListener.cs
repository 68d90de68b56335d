public interface MissionListener
{
	/// <summary>
	/// Called when a mission begins and when it ends.
	/// </summary>
	void MissionStarted();
	void MissionFinished();
}
