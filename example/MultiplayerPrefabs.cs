// The multiplayer scenes' prefabs: the network planes of each side (one a plane type), the bots'
// plane, the network ground units, the ammo and repair kits, and the maps.
using UnityEngine;

public static class MultiplayerPrefabs {
	public const string GREEN = "Green";
	public const string RED = "Red";

	/// <summary>A side's weapons: its bullet and its bomb, which pass through the side's own units.</summary>
	public class Side {
		public string tag;
		public Bullet bullet;
		public Shell shell;
		public Effect explosion;

		public Side(string tag) {
			this.tag = tag;
			bullet = Common.Bullet(tag + "Bullet", tag, new DamageConfigurator(1, 1, 1, 1));
			shell = Common.Shell(tag + "Bomb", tag, new DamageConfigurator(4, 4, 4, 4));
			explosion = Common.Effect(tag + "PlaneExplosion");
		}
	}

	/// <summary>
	/// Flat ground at height 0 from z -50 to 50 and the play box over it: z from -40 to 40, y from -1
	/// to 9, within what a packed location holds.
	/// </summary>
	public static GameObject Map(string name) {
		GameObject go = Kit.Prefab(name);
		Landscape landscape = Kit.Make<Landscape>("Landscape", go.transform, "Landscape");
		landscape.calculateAtStart = true;
		Kit.Make("LandscapeStart", landscape.transform).transform.localPosition = new Vector3(0, 0, -50);
		Kit.Make("LandscapeEnd", landscape.transform).transform.localPosition = new Vector3(0, 0, 50);
		GameWorldSpace world = Kit.Make<GameWorldSpace>("GameWorldSpace", go.transform, "GameWorldSpace");
		world.landscape = landscape;
		world.center = new Vector2(0, 4);
		world.area = new Vector2(40, 5);
		return go;
	}

	/// <summary>A network plane: the plane with its NetworkView and its collider.</summary>
	static AirplaneMP Plane(string name, Side side, float armor, float speed) {
		AirplaneMP plane = Common.Plane<AirplaneMP>(name, side.tag, armor, speed, side.bullet, side.shell, 3, side.explosion);
		plane.network = plane.gameObject.AddComponent<NetworkView>();
		plane.planeCollider = plane.GetComponent<BoxCollider>();
		return plane;
	}

	/// <summary>
	/// A player's plane: frags and scores for its loss, its weapons' id from its owner, and the
	/// looks of a remote player's plane.
	/// </summary>
	public static AirplaneMP PlayerPlane(string name, Side side, float armor, float speed) {
		AirplaneMP plane = Plane(name, side, armor, speed);
		GameObject go = plane.gameObject;
		go.AddComponent<MPAirplaneFrag>().airplaneMP = plane;
		go.AddComponent<ScoreBonus>().plane = plane;
		go.AddComponent<WeaponInitialization>().airplane = plane;
		PlayerDollConfigurator doll = go.AddComponent<PlayerDollConfigurator>();
		doll.airplane = plane;
		doll.marks = Kit.Make<MeshRenderer>("Marks", go.transform);
		doll.material = new Material {name = "EnemyMarks"};
		doll.planeExploseClip = (PlaneExploseClip)plane.view.explodeClip;
		doll.falldownAnimation = doll.planeExploseClip.falldownAnimation;
		return plane;
	}

	/// <summary>The side's planes, one for each plane of AirplaneData (Player.planeType indexes them).</summary>
	public static Airplane[] PlayerPlanes(Side side) {
		return new Airplane[] {
			PlayerPlane(side.tag + "Sparrow", side, 4, 5),
			PlayerPlane(side.tag + "Hawk", side, 6, 6),
			PlayerPlane(side.tag + "Falcon", side, 8, 6)
		};
	}

	/// <summary>A bot's plane: its AI runs on the server only, and its loss is a frag.</summary>
	public static AirplaneMP BotPlane(string name, Side side) {
		AirplaneMP plane = Plane(name, side, 2, 4);
		GameObject go = plane.gameObject;
		go.AddComponent<MPAirplaneFrag>().airplaneMP = plane;
		go.AddComponent<BotDisabler>().bot = go.AddComponent<Junior>();
		return plane;
	}

	/// <summary>A network ground unit of a side, placed under the parent, with its explosion.</summary>
	public static UnitMP Unit(string name, string tag, Transform parent, float z, float armor = 4) {
		GameObject go = Kit.Make(name, parent, tag);
		go.layer = Common.HITABLE;
		go.transform.localPosition = new Vector3(0, 0.5f, z);
		go.AddComponent<MeshRenderer>();
		UnitMP unit = go.AddComponent<UnitMP>();
		unit.armor = new Armor {type = Armor.Type.Vehicles, health = armor};
		unit.movement = go.AddComponent<Movement>();
		unit.weapon = go.AddComponent<Weapon>();
		unit.view = Kit.Make<UnitView>("View", go.transform);
		UnitExploseClip explode = Kit.Make<UnitExploseClip>("ExplodeClip", unit.view.transform);
		explode.unitExplosionAnimation = Common.Explosion(name + "Explosion");
		unit.view.explodeClip = explode;
		unit.network = go.AddComponent<NetworkView>();
		unit.sphereCollider = go.AddComponent<SphereCollider>();
		unit.sphereCollider.radius = 0.5f;
		return unit;
	}

	/// <summary>The parts both kits have: the view, the collider, the NetworkView and the bobbing.</summary>
	static T Bonus<T>(string name, out MeshRenderer view, out BonusFlyAnimation fly) where T : MPBonus {
		GameObject go = Kit.Prefab(name);
		go.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.6f);
		T bonus = go.AddComponent<T>();
		bonus.network = go.AddComponent<NetworkView>();
		view = Kit.Make<MeshRenderer>("View", go.transform);
		fly = go.AddComponent<BonusFlyAnimation>();
		fly.view = view.transform;
		fly.force = Vector3.up;
		fly.maxHeight = 3;
		fly.driftScale = 0.2f;
		return bonus;
	}

	public static AmmoKit AmmoKit() {
		MeshRenderer view;
		BonusFlyAnimation fly;
		AmmoKit kit = Bonus<AmmoKit>("AmmoKit", out view, out fly);
		kit.view = view;
		kit.flyAnimation = fly;
		kit.bonusCollider = kit.GetComponent<BoxCollider>();
		return kit;
	}

	public static RepairKit RepairKit() {
		MeshRenderer view;
		BonusFlyAnimation fly;
		RepairKit kit = Bonus<RepairKit>("RepairKit", out view, out fly);
		kit.view = view;
		kit.flyAnimation = fly;
		kit.bonusCollider = kit.GetComponent<BoxCollider>();
		return kit;
	}

	/// <summary>An object under the parent at height y and z, facing +z, or -z when reverse.</summary>
	static Transform Place(string name, Transform parent, float y, float z, bool reverse) {
		Transform t = Kit.Make(name, parent).transform;
		t.localPosition = new Vector3(0, y, z);
		t.localRotation = Quaternion.Euler(0, reverse ? 180 : 0, 0);
		return t;
	}

	public static SpawnPoint Point(string name, Transform parent, float y, float z, bool reverse = false) {
		return Place(name, parent, y, z, reverse).gameObject.AddComponent<SpawnPoint>();
	}

	/// <summary>Points used in turn.</summary>
	public static SpawnPoints Points(string name, Transform parent, float y, float[] zs, bool reverse = false) {
		SpawnPoints points = Kit.Make<SpawnPoints>(name, parent);
		points.points = new Transform[zs.Length];
		for (int i = 0; i < zs.Length; i++) {
			points.points[i] = Place(name + i, points.transform, y, zs[i], reverse);
		}
		return points;
	}
}
