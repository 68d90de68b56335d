public interface MissionListener
{
	/// <summary>
	/// Called when a mission begins; MissionFinished is called when it ends.
	/// </summary>
	void MissionStarted();
	void MissionFinished();
}
