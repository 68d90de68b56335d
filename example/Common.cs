// What a campaign scene and a multiplayer scene both hold: the player with its listeners, the HUD,
// the scene's services (pool, titles, messages, frags, sounds, leaderboards), the cameras, and the
// planes with their weapons, projectiles, trails and effects. Art and sounds are blank placeholders.
using UnityEngine;

public static class Common {
	/// <summary>The layer of everything a projectile can hit (Mount.HITABLE).</summary>
	public const int HITABLE = 10;
	/// <summary>The layer of the projectiles (Mount.MOUNT).</summary>
	public const int MOUNT = 11;

	/// <summary>The game's orthographic camera: the play area is a few tens of units across.</summary>
	public static Camera MainCamera(float size = 8) {
		return Kit.MainCamera(size);
	}

	public static Camera UICamera() {
		return Kit.UICamera();
	}

	public static SceneResources SceneResources() {
		return Kit.Make<SceneResources>("SceneResources");
	}

	/// <summary>Name labels over the planes, from a pooled label prefab.</summary>
	public static TitleManager TitleManager() {
		TitleManager manager = Kit.Make<TitleManager>("TitleManager", null, "TitleManager");
		GameObject prefab = Kit.Prefab("Title");
		manager.titlePrefab = prefab.AddComponent<UIText>();
		manager.offset = Vector3.up;
		return manager;
	}

	/// <summary>Floating messages at the centre of the UI.</summary>
	public static GameMessenger GameMessenger(Camera uiCamera) {
		GameMessenger messenger = Kit.Make<GameMessenger>("GameMessenger", null, "GameMessenger");
		messenger.transform.position = Kit.UI_ORIGIN;
		messenger.uiCamera = uiCamera;
		messenger.messagePrefab = Kit.Prefab("Message").AddComponent<UIText>();
		return messenger;
	}

	public static FragsController FragsController() {
		return Kit.Make<FragsController>("FragsController", null, "FragsController");
	}

	public static SoundManager SoundManager() {
		SoundManager manager = Kit.Make<SoundManager>("SoundManager");
		manager.audioSource = manager.gameObject.AddComponent<AudioSource>();
		manager.themeAudioSource = Kit.Make<AudioSource>("Theme", manager.transform);
		manager.overheat = Kit.Clip("overheat");
		manager.buttonClick = Kit.Clip("click", 0.1f);
		manager.infoSound = Kit.Clip("info");
		manager.boxSound = Kit.Clip("box");
		manager.reload = Kit.Clip("reload");
		manager.victoryTheme = Kit.Clip("victory", 5);
		manager.defeatTheme = Kit.Clip("defeat", 5);
		return manager;
	}

	/// <summary>The medals, highscore and frags leaderboards; each keeps its score under its id.</summary>
	public static void Leaderboards() {
		Kit.Make<MedalsLeaderboard>("MedalsLeaderboard").id = "Medals";
		Kit.Make<HighscoresLeaderboard>("HighscoresLeaderboard").id = "Highscore";
		Kit.Make<FragsLeaderboard>("FragsLeaderboard").id = "Frags";
	}

	/// <summary>
	/// The HUD (tag HUD): up, down and fire held, bomb and menu tapped; health and overheat bars with
	/// their warnings; the bombs indicator; the InfoBar (tag InfoBar) with its text InfoText.
	/// </summary>
	public static HUD HUD(Transform parent = null) {
		HUD hud = Kit.Controller<HUD>("HUD", parent, "HUD");
		Transform t = hud.transform;
		hud.menuButton = Kit.Button("MenuButton", t);
		hud.upButton = Kit.Button<UIRepeatButton>("UpButton", t);
		hud.downButton = Kit.Button<UIRepeatButton>("DownButton", t);
		hud.fireButton = Kit.Button<UIRepeatButton>("FireButton", t);
		hud.bombButton = Kit.Button("BombButton", t);
		hud.healthBar = Kit.Make<UIProgressBar>("HealthBar", t);
		hud.overheatBar = Kit.Make<UIProgressBar>("OverheatBar", t);
		hud.bombsIndicator = Kit.Make<UICountIndicator>("BombsIndicator", t);
		hud.bombsIndicator.view = Kit.View("BombsIndicatorView", hud.bombsIndicator.transform);
		hud.lowHealthAnimation = Warning("LowHealth", t, "LOW ARMOR");
		hud.overheatAnimation = Warning("Overheat", t, "OVERHEAT");
		InfoBar infoBar = Kit.Controller<InfoBar>("InfoBar", t, "InfoBar");
		infoBar.iconView = Kit.View("InfoIcon", infoBar.transform);
		infoBar.textLabel = Kit.Text("InfoText", infoBar.transform);
		infoBar.defaultColor = Color.white;
		infoBar.highlightColor = Color.yellow;
		hud.infoBar = infoBar;
		return hud;
	}

	/// <summary>A warning that blinks while it plays; its picture reads the text.</summary>
	static UIAnimationClip Warning(string name, Transform parent, string text) {
		UIAnimationClip clip = Kit.Make<UIAnimationClip>(name, parent);
		clip.view = Kit.View(name + "View", clip.transform);
		Kit.Text(name + "Text", clip.view.transform, text);
		return clip;
	}

	/// <summary>
	/// The local player and its listeners: the control (buttons or tilt, as PlayerControlController
	/// says), the HUD's plane info, the title, the marks, the audio listener and the wind.
	/// </summary>
	public static Player Player() {
		Player player = Kit.Make<Player>("Player");
		Transform t = player.transform;
		PlayerControlController control = Kit.Make<PlayerControlController>("PlayerControl", t);
		PlayerJoystickControl joystick = Kit.Make<PlayerJoystickControl>("JoystickControl", control.transform);
		joystick.up = KeyCode.UpArrow;
		joystick.down = KeyCode.DownArrow;
		joystick.fire = KeyCode.Space;
		joystick.bomb = KeyCode.B;
		PlayerAccelerometerControl tilt = Kit.Make<PlayerAccelerometerControl>("AccelerometerControl", control.transform);
		tilt.accelerometer = tilt.gameObject.AddComponent<Accelerometer>();
		tilt.accelerometer.enabled = false;
		tilt.fire = KeyCode.Space;
		tilt.bomb = KeyCode.B;
		control.playerControls = new PlayerControl[] {joystick, tilt};
		Kit.Make<PlaneInfo>("PlaneInfo", t);
		Kit.Make<PlayerTitle>("PlayerTitle", t);
		Kit.Make<MarkController>("MarkController", t, "MarkController").offset = 1;
		PlayerAudioListener listener = Kit.Make<PlayerAudioListener>("PlayerAudioListener", t);
		listener.audioListenerLocation = Kit.Make<AudioListener>("AudioListener").transform;
		WindEffect wind = Kit.Make<WindEffect>("Wind", t);
		wind.audioSource = wind.gameObject.AddComponent<AudioSource>();
		wind.audioSource.clip = Kit.Clip("wind", 3);
		wind.audioSource.loop = true;
		wind.volume = new Interval(0.2f, 0.6f);
		return player;
	}

	/// <summary>A pooled trail prefab.</summary>
	public static Trail Trail(string name, float lifeTime = 0.3f) {
		Trail trail = Kit.Prefab(name).AddComponent<Trail>();
		trail.gameObject.AddComponent<MeshRenderer>();
		trail.lifeTime = lifeTime;
		return trail;
	}

	/// <summary>A pooled effect prefab with its particles.</summary>
	public static Effect Effect(string name, float lifeTime = 0.5f) {
		Effect effect = Kit.Prefab(name).AddComponent<Effect>();
		Kit.Make<ParticleSystem>("Particles", effect.transform);
		effect.lifeTime = lifeTime;
		return effect;
	}

	/// <summary>
	/// A unit's explosion: particles and debris thrown by a GeometryEmitter (physics, colour and
	/// lifetime parts); pooled again once the debris is done.
	/// </summary>
	public static UnitExplosionAnimation Explosion(string name, int debris = 3) {
		GameObject go = Kit.Prefab(name);
		UnitExplosionAnimation explosion = go.AddComponent<UnitExplosionAnimation>();
		explosion.explosionEffect = Kit.Make<ParticleSystem>("Fire", go.transform);
		GeometryEmitter emitter = Kit.Make<GeometryEmitter>("Debris", go.transform);
		emitter.emitOnEnable = true;
		GEPhysicsComponent physics = emitter.gameObject.AddComponent<GEPhysicsComponent>();
		physics.force = new Interval(2, 4);
		GEColorComponent color = emitter.gameObject.AddComponent<GEColorComponent>();
		color.time = 0.3f;
		GELifetimeComponent lifetime = emitter.gameObject.AddComponent<GELifetimeComponent>();
		lifetime.lifeTime = new Interval(0.3f, 0.6f);
		emitter.components = new GEComponent[] {physics, color, lifetime};
		for (int i = 0; i < debris; i++) {
			GameObject piece = Kit.Make("Piece" + i, emitter.transform);
			piece.transform.localPosition = new Vector3(0, 0.2f * i, 0.2f * (i - 1));
			piece.AddComponent<MeshRenderer>();
			piece.AddComponent<GEColorParticle>();
			piece.AddComponent<GELifetimeParticle>();
			piece.AddComponent<GEPhysicsParticle>().groundHeigth = -100;
		}
		explosion.emitter = emitter;
		return explosion;
	}

	/// <summary>A wreck falling to the ground, where it blows up with the effect.</summary>
	public static BoxFalldownAnimation Falldown(string name, Effect effect) {
		BoxFalldownAnimation falldown = Kit.Prefab(name).AddComponent<BoxFalldownAnimation>();
		falldown.gameObject.AddComponent<MeshRenderer>();
		falldown.explosionEffect = effect;
		falldown.gravity = 6;
		return falldown;
	}

	/// <summary>A muzzle flash sprite animation.</summary>
	public static SpriteAnimation Flash(string name, Transform parent) {
		GameObject go = Kit.Make(name, parent);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<MeshFilter>();
		SpiteFlashAnimation flash = go.AddComponent<SpiteFlashAnimation>();
		flash.sprite = go.AddComponent<Sprite>();
		flash.sprite.size = new Vector2(0.5f, 0.5f);
		flash.time = 0.1f;
		flash.offset = new Vector2(0.5f, 0.5f);
		return flash;
	}

	/// <summary>
	/// A bullet of a side (its tag): flies straight to its range, hurts a hitable of another side
	/// with SimpleDamage, with a trail and a hit effect.
	/// </summary>
	public static Bullet Bullet(string name, string tag, DamageConfigurator damage, float speed = 25, float range = 12) {
		GameObject go = Kit.Prefab(name);
		go.tag = tag;
		go.layer = MOUNT;
		go.AddComponent<SphereCollider>().radius = 0.1f;
		go.AddComponent<MeshRenderer>();
		Bullet bullet = go.AddComponent<Bullet>();
		SimpleDamage collision = go.AddComponent<SimpleDamage>();
		collision.damageConfigurator = damage;
		bullet.collision = collision;
		bullet.speed = speed;
		bullet.range = range;
		bullet.scatter = 0.02f;
		bullet.trailPrefab = Trail(name + "Trail");
		bullet.collisionEffect = Effect(name + "Hit", 0.2f);
		return bullet;
	}

	/// <summary>
	/// A bomb of a side: falls along a curve to the ground range ahead and hurts every hitable of
	/// another side within splashRange (SplashDamage), with a trail and an explosion effect.
	/// </summary>
	public static Shell Shell(string name, string tag, DamageConfigurator damage, float splashRange = 1.5f, float speed = 6, float range = 3) {
		GameObject go = Kit.Prefab(name);
		go.tag = tag;
		go.layer = MOUNT;
		go.AddComponent<SphereCollider>().radius = 0.15f;
		go.AddComponent<MeshRenderer>();
		Shell shell = go.AddComponent<Shell>();
		SplashDamage collision = go.AddComponent<SplashDamage>();
		collision.damageConfigurator = damage;
		collision.splashRange = splashRange;
		shell.collision = collision;
		shell.splashRange = splashRange;
		shell.speed = speed;
		shell.range = range;
		shell.height = Vector3.zero;
		shell.trailPrefab = Trail(name + "Trail");
		shell.explosionEffect = Effect(name + "Explosion");
		return shell;
	}

	/// <summary>A machine gun under the parent, shooting the bullet from its muzzle point.</summary>
	public static MachineGun MachineGun(Transform parent, Bullet bullet, float cooldown = 0.1f, float heat = 0.1f, float cooling = 0.3f) {
		MachineGun gun = Kit.Make<MachineGun>("MachineGun", parent);
		gun.mount = bullet;
		gun.point = Kit.Make("Muzzle", gun.transform).transform;
		gun.point.localPosition = new Vector3(0, 0, 0.6f);
		gun.cooldown = cooldown;
		gun.heat = heat;
		gun.cooling = cooling;
		gun.range = bullet.range;
		return gun;
	}

	/// <summary>A bomb launcher under the parent, dropping the shell below it.</summary>
	public static BombLauncher BombLauncher(Transform parent, Shell shell, int bombs = 3, float cooldown = 0.5f) {
		BombLauncher launcher = Kit.Make<BombLauncher>("BombLauncher", parent);
		launcher.mount = shell;
		launcher.point = Kit.Make("BombPoint", launcher.transform).transform;
		launcher.point.localPosition = new Vector3(0, -0.4f, 0);
		launcher.maxBombCount = bombs;
		launcher.cooldown = cooldown;
		return launcher;
	}

	/// <summary>
	/// A plane prefab of kind T (Airplane, or a network kind) for a side (its tag): its movement, its
	/// model that rolls as it climbs or dives, the machine gun and the bomb launcher, its view (muzzle
	/// flash and shot sounds, a wreck falling to an explosion), a collider on the hitable layer, and
	/// the check that keeps it in the world and explodes it on the ground.
	/// </summary>
	public static T Plane<T>(string name, string tag, float armor, float speed, Bullet bullet, Shell shell, int bombs, Effect explosion) where T : Airplane {
		GameObject go = Kit.Prefab(name);
		go.tag = tag;
		go.layer = HITABLE;
		go.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.4f, 1f);
		T plane = go.AddComponent<T>();
		plane.armor = new Armor {type = Armor.Type.Aircraft, health = armor};
		PlaneMovementExt movement = go.AddComponent<PlaneMovementExt>();
		movement.plane = go.transform;
		movement.speed = speed;
		movement.rotateAngle = 90;
		movement.rotateRadius = 1.5f;
		plane.movement = movement;
		PlaneIdleAnimation model = Kit.Make<PlaneIdleAnimation>("Model", go.transform);
		model.gameObject.AddComponent<MeshRenderer>();
		model.movement = movement;
		plane.machineGun = MachineGun(go.transform, bullet);
		plane.bombLauncher = BombLauncher(go.transform, shell, bombs);
		UnitView view = Kit.Make<UnitView>("View", go.transform);
		FireAnimationClip fire = Kit.Make<FireAnimationClip>("FireClip", view.transform);
		fire.audioSourceObject = fire.gameObject;
		fire.clips = new[] {Kit.Clip("shot1", 0.1f), Kit.Clip("shot2", 0.1f)};
		fire.audioSourceCount = 2;
		fire.spriteAnimation = Flash("Flash", plane.machineGun.point);
		view.fireClip = fire;
		PlaneExploseClip explode = Kit.Make<PlaneExploseClip>("ExplodeClip", view.transform);
		explode.falldownAnimation = Falldown(name + "Wreck", explosion);
		view.explodeClip = explode;
		plane.view = view;
		PlaneWorldChecker checker = go.AddComponent<PlaneWorldChecker>();
		checker.plane = plane;
		checker.checkHeight = true;
		return plane;
	}
}
