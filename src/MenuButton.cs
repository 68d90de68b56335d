/*
 * Button that ends any network session, also unregistering from the master server when hosting,
 * and then loads sceneName.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour
{
	public string sceneName;
	public UIButton menuButton;
	
	void Start ()
	{
		menuButton.onClicked += OnMenuButtonClicked;
	}
	
	void OnMenuButtonClicked (UIButton button)
	{
		if (Network.isClient) {
			Network.Disconnect();
		}
		if (Network.isServer) {
			Network.Disconnect();
			MasterServer.UnregisterHost();
		}
		Application.LoadLevel(sceneName);
	}
}
