/*
 * When a plane is set, adds the player's nickname title to it. It also stamps the player id on the
 * plane, its weapons and any child Screw.
 */
using UnityEngine;

public class PlayerTitle : PlayerListener {
	public override void OnUnitSet(Airplane plane) {
		if(plane != null) {
			TitleManager titleManager = TitleManager.Find();
			titleManager.AddTitleTo(plane, Player.nickname);

			int id = Player.id;

			plane.id = id;
			plane.machineGun.weaponId = id;
			plane.bombLauncher.weaponId = id;

			Screw screw = plane.GetComponentInChildren<Screw>();
			if(screw) {
				screw.weaponId = id;
			}
		}
	}
}
