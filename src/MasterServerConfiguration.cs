/*
 * Copies the inspector's master server address and port into Unity's MasterServer settings, on
 * Awake unless initAtAwake is off.
 */
using UnityEngine;

public class MasterServerConfiguration : MonoBehaviour
{
	public bool initAtAwake = true;

	public string ipAddress = "192.168.1.100";

	public int port = 23466;

	void Awake() {
		if(initAtAwake) {
			Init();
		}
	}

	public void Init() {
		MasterServer.ipAddress = ipAddress;
		MasterServer.port = port;
	}
}
