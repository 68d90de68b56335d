/// <summary>
/// Receives point changes as increases or decreases by a value.
/// </summary>
public interface PointsLogicDelegate
{
	void IncreasePoints(int value);
	void DecreasePoints(int value);
}
