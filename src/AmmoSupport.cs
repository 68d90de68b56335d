/// <summary>
/// Contract for objects whose ammunition can be reloaded on request.
/// </summary>
public interface AmmoSupport
{
	void ReloadAmmo();
}
