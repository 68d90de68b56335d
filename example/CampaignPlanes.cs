// The campaign's planes: the player's, one for each AirplaneData entry, the enemy's, and the airship.
using UnityEngine;

public static class CampaignPlanes {
	/// <summary>
	/// The player's planes in AirplaneData's order, on the Green side: armor, speed and the damage of
	/// the bullets follow the plane's parameters; a propeller hurts what the plane rams.
	/// </summary>
	public static Airplane[] PlayerPlanes() {
		AirplaneData.AirplaneInfo[] list = AirplaneData.Find().airplaneList;
		Airplane[] planes = new Airplane[list.Length];
		for (int i = 0; i < list.Length; i++) {
			AirplaneData.AirplaneInfo info = list[i];
			float attack = info.attack;
			Bullet bullet = Common.Bullet(info.name + "Bullet", CampaignUnits.GREEN, new DamageConfigurator(attack, attack, attack, attack));
			Shell bomb = Common.Shell(info.name + "Bomb", CampaignUnits.GREEN, new DamageConfigurator(10, 10, 10, 5));
			Airplane plane = Common.Plane<Airplane>(info.name, CampaignUnits.GREEN, 10 * info.armor, 4 + info.speed / 2f, bullet, bomb, 3, CampaignUnits.blast);
			plane.machineGun.point.localPosition = new Vector3(0, 0, 0.9f);
			plane.GetComponent<PlaneWorldChecker>().offset = Vector3.down * 0.2f;
			Screw(plane.transform, CampaignUnits.GREEN);
			planes[i] = plane;
		}
		return planes;
	}

	/// <summary>A propeller at the nose that hurts a hitable of another side it runs into.</summary>
	static Screw Screw(Transform parent, string tag) {
		GameObject go = Kit.Make("Screw", parent, tag);
		go.layer = Common.MOUNT;
		go.transform.localPosition = new Vector3(0, 0, 0.5f);
		go.AddComponent<SphereCollider>().radius = 0.15f;
		Screw screw = go.AddComponent<Screw>();
		SimpleDamage collision = go.AddComponent<SimpleDamage>();
		collision.damageConfigurator = new DamageConfigurator(1, 2, 1, 2);
		screw.collision = collision;
		SelfRotateAnimation spin = Kit.Make<SelfRotateAnimation>("Blades", go.transform);
		spin.rotate = new Vector3(0, 0, 720);
		return screw;
	}

	/// <summary>
	/// An enemy fighter: flies straight, wraps round the world's ends, points for its frag, its
	/// pilot's name over it; with a life time it leaves on its own after that many seconds.
	/// </summary>
	public static Airplane Fighter(string name, float lifeTime = 0) {
		Bullet bullet = Common.Bullet(name + "Bullet", CampaignUnits.RED, new DamageConfigurator(1, 1, 1, 1));
		Shell bomb = Common.Shell(name + "Bomb", CampaignUnits.RED, new DamageConfigurator(5, 5, 5, 2));
		Airplane plane = Common.Plane<Airplane>(name, CampaignUnits.RED, 2, 4, bullet, bomb, 0, CampaignUnits.blast);
		plane.GetComponent<PlaneWorldChecker>().checkHeight = false;
		UnitPortalJumper jumper = plane.gameObject.AddComponent<UnitPortalJumper>();
		jumper.unit = plane;
		FragBonus frag = plane.gameObject.AddComponent<FragBonus>();
		frag.target = plane;
		frag.fragType = FragsController.FragType.Airplane;
		frag.points = MissionPointsResult.AircraftBonus;
		plane.gameObject.AddComponent<BotGenerator>().target = plane;
		if (lifeTime > 0) {
			TargetLifeTime life = plane.gameObject.AddComponent<TargetLifeTime>();
			life.target = plane;
			life.time = lifeTime;
		}
		return plane;
	}

	/// <summary>
	/// An enemy airship: drifts ahead, bobbing; its bombardier bombs the other side's units of the
	/// masked armor types below its bow (the commander, a General, names them); a gun on a turret;
	/// an engine that hurts the airship when shot off.
	/// </summary>
	public static Airship Airship(string name, int bombMask, float lifeTime) {
		GameObject go = Kit.Prefab(name);
		go.tag = CampaignUnits.RED;
		go.layer = Common.HITABLE;
		go.AddComponent<MeshRenderer>();
		go.AddComponent<BoxCollider>().size = new Vector3(1f, 1f, 3f);
		Airship airship = go.AddComponent<Airship>();
		airship.armor = new Armor {type = Armor.Type.Aircraft, health = 8};
		DriftMovement movement = go.AddComponent<DriftMovement>();
		movement.unit = go.transform;
		movement.speed = 2;
		movement.driftScale = 0.2f;
		airship.movement = movement;
		Shell bomb = Common.Shell(name + "Bomb", CampaignUnits.RED, new DamageConfigurator(5, 5, 5, 2));
		bomb.range = 0.5f;
		bomb.speed = 2;
		airship.bombLauncher = Common.BombLauncher(go.transform, bomb, 4, 1);
		Transform platform = Kit.Make("Turret", go.transform).transform;
		RotateWeaponAim aim = Kit.Make<RotateWeaponAim>("Gun", platform);
		aim.platform = platform;
		Cannon gun = aim.gameObject.AddComponent<Cannon>();
		gun.aimBehaviour = aim;
		gun.mount = Common.Bullet(name + "Bullet", CampaignUnits.RED, new DamageConfigurator(1, 1, 1, 1));
		gun.point = Kit.Make("Point", aim.transform).transform;
		airship.weapons = new Weapon[] {gun};
		UnitView view = Kit.Make<UnitView>("View", go.transform);
		UnitExploseClip explode = Kit.Make<UnitExploseClip>("ExplodeClip", view.transform);
		explode.unitExplosionAnimation = CampaignUnits.explosion;
		view.explodeClip = explode;
		airship.view = view;
		Engine(airship);
		Bombardier bombardier = Kit.Make<Bombardier>("Bombardier", go.transform);
		bombardier.airship = airship;
		bombardier.unitMask = bombMask;
		bombardier.advance = 0.5f;
		bombardier.range = 0.6f;
		FragBonus frag = go.AddComponent<FragBonus>();
		frag.target = airship;
		frag.fragType = FragsController.FragType.Airship;
		frag.points = MissionPointsResult.AircraftBonus;
		TargetLifeTime life = go.AddComponent<TargetLifeTime>();
		life.target = airship;
		life.time = lifeTime;
		return airship;
	}

	static AirshipEngine Engine(Airship airship) {
		GameObject go = Kit.Make("Engine", airship.transform, CampaignUnits.RED);
		go.layer = Common.HITABLE;
		go.transform.localPosition = new Vector3(0, -0.2f, -1.8f);
		go.AddComponent<MeshRenderer>();
		AirshipEngine engine = go.AddComponent<AirshipEngine>();
		engine.armor = new Armor {type = Armor.Type.Aircraft, health = 2};
		engine.airship = airship;
		engine.damageConfigurator = new DamageConfigurator(0, 0, 0, 4);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(0.5f, 0.5f, 0.5f);
		engine.engineCollider = box;
		UnitView view = Kit.Make<UnitView>("EngineView", go.transform);
		view.gameObject.AddComponent<MeshRenderer>();
		EngineExploseClip explode = Kit.Make<EngineExploseClip>("ExplodeClip", view.transform);
		explode.effect = CampaignUnits.blast;
		view.explodeClip = explode;
		view.moveClip = Kit.Make<SelfRotateAnimation>("Propeller", view.transform);
		engine.view = view;
		return engine;
	}
}
