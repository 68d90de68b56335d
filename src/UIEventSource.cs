/// <summary>
/// Contract for registering and unregistering UI event listeners.
/// </summary>
public interface UIEventSource
{
	void AddListener(UIEventListener listener);
	void RemoveListener(UIEventListener listener);
}
