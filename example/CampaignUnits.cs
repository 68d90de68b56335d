// The campaign's ground units, structures, barrels, bonuses and marks, and the effects that their
// explosions spawn. Green is the player's side, Red the enemy's.
using UnityEngine;

public static class CampaignUnits {
	public const string GREEN = "Green";
	public const string RED = "Red";

	/// <summary>The blast of a wreck, a bomb or a barrel: particles and a fading sprite.</summary>
	public static Effect blast;
	/// <summary>A unit's explosion: particles and debris.</summary>
	public static UnitExplosionAnimation explosion;
	public static AObject arrow;

	/// <summary>The effects and arrows that the prefabs of one build share.</summary>
	public static void Init() {
		blast = Common.Effect("Blast");
		Sprite sprite = SpriteOf(blast.transform);
		SpriteColorAnimation fade = blast.gameObject.AddComponent<SpriteColorAnimation>();
		fade.sprite = sprite;
		fade.firstColor = Color.yellow;
		fade.secondColor = Color.clear;
		fade.time = 0.4f;
		fade.playAtStart = true;
		explosion = Common.Explosion("UnitExplosion");
		arrow = Kit.Prefab("Arrow").AddComponent<AObject>();
		arrow.gameObject.AddComponent<MeshRenderer>();
	}

	/// <summary>An arrow with a label, which reads the text over the target until it points from the screen's edge.</summary>
	static TitleArrow TitleArrow(string name, string text) {
		TitleArrow titleArrow = Kit.Prefab(name).AddComponent<TitleArrow>();
		titleArrow.gameObject.AddComponent<MeshRenderer>();
		titleArrow.title = Kit.Text(name + "Title", titleArrow.transform, text);
		titleArrow.horizontPosition = new Vector3(0, 0.6f, 0);
		titleArrow.vecticalePosition = new Vector3(0, 0, -0.8f);
		return titleArrow;
	}

	static Sprite SpriteOf(Transform parent) {
		GameObject go = Kit.Make("Sprite", parent);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<MeshFilter>();
		return go.AddComponent<Sprite>();
	}

	/// <summary>A hitable object of a side: its tag, the hitable layer and a box collider.</summary>
	static GameObject Body(string name, string tag, Vector3 size, Transform parent = null) {
		GameObject go = parent != null ? Kit.Make(name, parent) : Kit.Prefab(name);
		go.tag = tag;
		go.layer = Common.HITABLE;
		go.AddComponent<MeshRenderer>();
		go.AddComponent<BoxCollider>().size = size;
		return go;
	}

	static UnitView View(Transform parent, UnitAnimationClip fire, UnitAnimationClip move) {
		UnitView view = Kit.Make<UnitView>("View", parent);
		view.fireClip = fire;
		view.moveClip = move;
		UnitExploseClip explode = Kit.Make<UnitExploseClip>("ExplodeClip", view.transform);
		explode.unitExplosionAnimation = explosion;
		view.explodeClip = explode;
		return view;
	}

	/// <summary>Points for the one who destroys the target, through the FragsController.</summary>
	static void Frag(Target target, FragsController.FragType type, int points) {
		FragBonus frag = target.gameObject.AddComponent<FragBonus>();
		frag.target = target;
		frag.fragType = type;
		frag.points = points;
	}

	/// <summary>Smoke that thickens as the armor goes.</summary>
	static void Smoke(Target target) {
		DamageAnimation smoke = target.gameObject.AddComponent<DamageAnimation>();
		smoke.target = target;
		smoke.effect = Kit.Make<ParticleSystem>("Smoke", target.transform);
	}

	static T Weapon<T>(WeaponAimBehaviour aim, float cooldown) where T : Weapon {
		T weapon = aim.gameObject.AddComponent<T>();
		weapon.aimBehaviour = aim;
		weapon.cooldown = cooldown;
		weapon.range = 6;
		return weapon;
	}

	static Transform Point(Transform parent) {
		Transform point = Kit.Make("Point", parent).transform;
		point.localPosition = new Vector3(0, 0, 0.6f);
		return point;
	}

	/// <summary>A tank: drives on the landscape, a cannon with a smooth turning turret and its recoil.</summary>
	public static Unit Tank(string name, string tag, Mount shell, float health = 6) {
		GameObject go = Body(name, tag, new Vector3(0.6f, 0.5f, 1f));
		Unit unit = go.AddComponent<Unit>();
		unit.armor = new Armor {type = Armor.Type.Vehicles, health = health};
		LandscapeMovement movement = go.AddComponent<LandscapeMovement>();
		movement.unit = go.transform;
		movement.autoRotate = true;
		unit.movement = movement;
		SmoothWeaponAim turret = Kit.Make<SmoothWeaponAim>("Turret", go.transform);
		Cannon cannon = Weapon<Cannon>(turret, 2);
		cannon.mount = shell;
		cannon.point = Point(turret.transform);
		unit.weapon = cannon;
		CannonFireAnimationClip fire = Kit.Make<CannonFireAnimationClip>("FireClip", go.transform);
		fire.recoilAnimation = Kit.Make<RecoilAnimation>("Barrel", turret.transform);
		fire.recoilAnimation.force = new Vector3(0, 0, -0.2f);
		fire.recoilAnimation.time = 0.3f;
		fire.audioSource = fire.gameObject.AddComponent<AudioSource>();
		fire.audioSource.clip = Kit.Clip("cannon");
		unit.view = View(go.transform, fire, null);
		Frag(unit, FragsController.FragType.Tank, MissionPointsResult.VehiclesBonus);
		Smoke(unit);
		return unit;
	}

	/// <summary>A soldier: runs on the landscape with swinging legs, a rifle that snaps to its aim.</summary>
	public static Unit Soldier(string name, string tag, Mount bullet, float lifeTime = 0) {
		GameObject go = Body(name, tag, new Vector3(0.3f, 0.6f, 0.3f));
		Unit unit = go.AddComponent<Unit>();
		unit.armor = new Armor {type = Armor.Type.Infantry, health = 2};
		LandscapeMovement movement = go.AddComponent<LandscapeMovement>();
		movement.unit = go.transform;
		movement.pitch = true;
		unit.movement = movement;
		SimpleWeaponAim rifle = Kit.Make<SimpleWeaponAim>("Rifle", go.transform);
		Cannon gun = Weapon<Cannon>(rifle, 1);
		gun.mount = bullet;
		gun.point = Point(rifle.transform);
		unit.weapon = gun;
		SoundFireAnimationClip fire = Kit.Make<SoundFireAnimationClip>("FireClip", go.transform);
		fire.audioSource = fire.gameObject.AddComponent<AudioSource>();
		fire.clips = new[] {Kit.Clip("rifle1", 0.2f), Kit.Clip("rifle2", 0.2f)};
		RunAnimationClip run = Kit.Make<RunAnimationClip>("RunClip", go.transform);
		run.right = Kit.Make("RightLeg", go.transform).transform;
		run.left = Kit.Make("LeftLeg", go.transform).transform;
		unit.view = View(go.transform, fire, run);
		Frag(unit, FragsController.FragType.Soldier, MissionPointsResult.InfantryBonus);
		if (lifeTime > 0) {
			TargetLifeTime life = go.AddComponent<TargetLifeTime>();
			life.target = unit;
			life.time = lifeTime;
		}
		return unit;
	}

	/// <summary>An anti-aircraft gun: a fixed cannon on a turning platform firing flak bursts.</summary>
	public static Unit Flak(string name, string tag, Mount burst, Transform parent = null) {
		GameObject go = Body(name, tag, new Vector3(0.6f, 0.6f, 0.6f), parent);
		Unit unit = go.AddComponent<Unit>();
		unit.armor = new Armor {type = Armor.Type.Vehicles, health = 4};
		unit.movement = go.AddComponent<Movement>();
		Transform platform = Kit.Make("Platform", go.transform).transform;
		RotateWeaponAim barrel = Kit.Make<RotateWeaponAim>("Gun", platform);
		barrel.platform = platform;
		FixedCannon cannon = Weapon<FixedCannon>(barrel, 1.5f);
		cannon.mount = burst;
		cannon.point = Point(barrel.transform);
		unit.weapon = cannon;
		unit.view = View(go.transform, null, null);
		Frag(unit, FragsController.FragType.Tank, MissionPointsResult.VehiclesBonus);
		return unit;
	}

	/// <summary>
	/// A truck of a convoy: drives ahead on its own (DriftMovement without drift), its gun turns the
	/// whole truck to aim.
	/// </summary>
	public static Unit Truck(string name, string tag, Mount bullet, float speed) {
		GameObject go = Body(name, tag, new Vector3(0.5f, 0.5f, 1f));
		Unit unit = go.AddComponent<Unit>();
		unit.armor = new Armor {type = Armor.Type.Vehicles, health = 3};
		DriftMovement movement = go.AddComponent<DriftMovement>();
		movement.unit = go.transform;
		movement.speed = speed;
		movement.driftScale = 0;
		unit.movement = movement;
		ForwardWeaponAim aim = go.AddComponent<ForwardWeaponAim>();
		aim.unit = unit;
		aim.smooth = 2;
		Cannon gun = go.AddComponent<Cannon>();
		gun.aimBehaviour = aim;
		gun.mount = bullet;
		gun.point = Point(go.transform);
		unit.weapon = gun;
		unit.view = View(go.transform, null, null);
		return unit;
	}

	/// <summary>A flak burst: hurts the hitables of another side around it once, then fades.</summary>
	public static Explosion Burst(string name, string tag, DamageConfigurator damage) {
		GameObject go = Kit.Prefab(name);
		go.tag = tag;
		go.layer = Common.MOUNT;
		Explosion burst = go.AddComponent<Explosion>();
		SimpleDamage collision = go.AddComponent<SimpleDamage>();
		collision.damageConfigurator = damage;
		burst.collision = collision;
		burst.splashRange = 1;
		go.AddComponent<Effect>().lifeTime = 0.3f;
		Kit.Make<ParticleSystem>("Particles", go.transform);
		return burst;
	}

	/// <summary>A building: blows up when its armor is gone and stays down.</summary>
	public static Structure Building(string name, string tag, float health, Transform parent = null) {
		GameObject go = Body(name, tag, new Vector3(1f, 1.2f, 1.5f), parent);
		Structure building = go.AddComponent<Structure>();
		building.armor = new Armor {type = Armor.Type.Structure, health = health};
		building.view = View(go.transform, null, null);
		Frag(building, FragsController.FragType.Structure, MissionPointsResult.StructureBonus);
		Smoke(building);
		return building;
	}

	/// <summary>A shell of a big gun: flies an arc to the aimed point and blows up there; shooting it blows it up too.</summary>
	public static AimShell AimShell(string name, string tag, DamageConfigurator damage) {
		GameObject go = Kit.Prefab(name);
		go.tag = tag;
		go.layer = Common.MOUNT;
		go.AddComponent<SphereCollider>().radius = 0.15f;
		AimShell shell = go.AddComponent<AimShell>();
		SplashDamage collision = go.AddComponent<SplashDamage>();
		collision.damageConfigurator = damage;
		shell.collision = collision;
		shell.speed = 8;
		shell.range = 8;
		shell.height = Vector3.up * 4;
		shell.splashRange = 1.2f;
		shell.trailPrefab = Common.Trail(name + "Trail");
		shell.explosionEffect = blast;
		GameObject hitbox = Kit.Make("Hitbox", go.transform, tag);
		hitbox.layer = Common.HITABLE;
		hitbox.AddComponent<SphereCollider>().radius = 0.2f;
		hitbox.AddComponent<ExplosionShell>().aimShell = shell;
		return shell;
	}

	/// <summary>A big gun shelling its targets, one every cooldown, from mission start.</summary>
	public static BigCannon BigCannon(string name, string tag, AimShell shell, float cooldown, Transform parent) {
		GameObject go = Body(name, tag, new Vector3(1f, 1f, 1.5f), parent);
		BigCannon cannon = go.AddComponent<BigCannon>();
		cannon.armor = new Armor {type = Armor.Type.Structure, health = 10};
		cannon.point = Kit.Make("Muzzle", go.transform).transform;
		cannon.point.localPosition = new Vector3(0, 0.8f, -0.8f);
		cannon.aimShell = shell;
		cannon.cooldown = cooldown;
		cannon.deactivate = true;
		cannon.targets = new System.Collections.Generic.List<Target>();
		SoundFireAnimationClip fire = Kit.Make<SoundFireAnimationClip>("FireClip", go.transform);
		fire.audioSource = fire.gameObject.AddComponent<AudioSource>();
		fire.clips = new[] {Kit.Clip("bigcannon", 1)};
		cannon.view = View(go.transform, fire, null);
		Frag(cannon, FragsController.FragType.Structure, MissionPointsResult.StructureBonus);
		return cannon;
	}

	/// <summary>A barrel: blows up with a blast when shot.</summary>
	public static Barrel Barrel(string name, string tag, float health = 1, Transform parent = null) {
		GameObject go = Body(name, tag, new Vector3(0.5f, 0.6f, 0.5f), parent);
		Barrel barrel = go.AddComponent<Barrel>();
		barrel.armor = new Armor {type = Armor.Type.Structure, health = health};
		EngineExploseClip explode = Kit.Make<EngineExploseClip>("ExplodeClip", go.transform);
		explode.effect = blast;
		barrel.explodeAnimation = explode;
		return barrel;
	}

	/// <summary>A mine barrel: hurts the first plane of the other side that comes within range, and blows up.</summary>
	public static Barrel Mine(string name, string tag, float range, Transform parent = null) {
		Barrel barrel = Barrel(name, tag, 1, parent);
		ExplosionBarrel mine = barrel.gameObject.AddComponent<ExplosionBarrel>();
		mine.barrel = barrel;
		SplashDamage collision = barrel.gameObject.AddComponent<SplashDamage>();
		collision.damageConfigurator = new DamageConfigurator(0, 0, 0, 20);
		mine.mountCollision = collision;
		mine.range = range;
		mine.addToFraction = true;
		mine.targetMask = 1 << (int)Armor.Type.Aircraft;
		return barrel;
	}

	static BonusFlyAnimation Fly(GameObject go, float maxHeight) {
		BonusFlyAnimation fly = go.AddComponent<BonusFlyAnimation>();
		fly.view = Kit.Make("Box", go.transform).transform;
		fly.view.gameObject.AddComponent<MeshRenderer>();
		fly.force = Vector3.up * 2;
		fly.maxHeight = maxHeight;
		fly.driftScale = 0.2f;
		return fly;
	}

	/// <summary>A kit that repairs the plane and reloads its bombs when the plane flies through it, with its mark.</summary>
	public static RestoreKit RestoreKit(string name, float maxHeight) {
		GameObject go = Kit.Prefab(name);
		RestoreKit kit = go.AddComponent<RestoreKit>();
		kit.range = 1;
		Fly(go, maxHeight);
		BonusMark mark = go.AddComponent<BonusMark>();
		mark.bonus = kit;
		mark.arrowPrefab = arrow;
		return kit;
	}

	/// <summary>A box that blows up on the plane that takes it, or when shot, with its labelled mark.</summary>
	public static ExplosionBox ExplosionBox(string name, string tag, float maxHeight) {
		Barrel barrel = Barrel(name, tag);
		GameObject go = barrel.gameObject;
		ExplosionBox box = go.AddComponent<ExplosionBox>();
		box.range = 0.8f;
		box.barrel = barrel;
		SplashDamage collision = go.AddComponent<SplashDamage>();
		collision.damageConfigurator = new DamageConfigurator(0, 0, 0, 3);
		box.collision = collision;
		Fly(go, maxHeight);
		TitleBonusMark mark = go.AddComponent<TitleBonusMark>();
		mark.bonus = box;
		mark.arrowPrefab = TitleArrow(name + "Arrow", "Danger");
		mark.visibleText = "Danger";
		mark.invisibleText = "Box";
		return box;
	}

	public static TargetMark TargetMark(Target target) {
		TargetMark mark = target.gameObject.AddComponent<TargetMark>();
		mark.target = target;
		mark.arrowPrefab = arrow;
		return mark;
	}

	public static TitleTargetMark TitleTargetMark(Target target, string visibleText, string invisibleText) {
		TitleTargetMark mark = target.gameObject.AddComponent<TitleTargetMark>();
		mark.target = target;
		mark.arrowPrefab = TitleArrow(target.name + "Arrow", visibleText);
		mark.visibleText = visibleText;
		mark.invisibleText = invisibleText;
		return mark;
	}

	/// <summary>A point of the scenario, placed and turned to face along z (+1 or -1).</summary>
	public static Transform Point(string name, Transform parent, float y, float z, float facing = 1) {
		Transform t = Kit.Make(name, parent).transform;
		t.position = new Vector3(0, y, z);
		t.rotation = Quaternion.LookRotation(Vector3.forward * facing);
		return t;
	}

	public static SpawnPoint SpawnPoint(string name, Transform parent, float y, float z, float facing = 1) {
		return Point(name, parent, y, z, facing).gameObject.AddComponent<SpawnPoint>();
	}
}
