/*
 * For non-source airplanes, gives both weapons the network owner's number, parsed from its string,
 * as weaponId.
 */
using UnityEngine;

public class WeaponInitialization : MonoBehaviour
{
	public AirplaneMP airplane;

	void Start()
	{
		if (!airplane.source)
		{
			var id = System.Int32.Parse(airplane.network.owner.ToString());
			airplane.machineGun.weaponId = id;
			airplane.bombLauncher.weaponId = id;
		}
	}
}
