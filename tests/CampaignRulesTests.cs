// The rules campaign play rests on: damage and armor, the spawners' counts and ends, points and
// medals, and the pool of the scene's objects.
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class CampaignRulesTests : GameTest {
	/// <summary>
	/// Mission indexes as StartMission and campaign.missionData take them; mission 2 is used by
	/// number below.
	/// </summary>
	const int TUTORIAL = 0, DESTROY = 1, TRANSPORT = 3;

	/// <summary>
	/// Gives the first object of type T that FindObjectsOfType returns whose name matches, or any T
	/// when name is null, and null when none matches.
	/// </summary>
	static T Find<T>(string name = null) where T : Component {
		foreach (Object o in Object.FindObjectsOfType(typeof(T))) {
			if (name == null || o.name == name) {
				return (T)o;
			}
		}
		return null;
	}

	/// <summary>Spawns a weak soldier from a prefab at the origin.</summary>
	class Spawn : MissionUnitSpawnerDelegate {
		public Unit prefab;

		/// <summary>
		/// Every unit comes from the same prefab at the origin, so any spacing between spawned
		/// units, such as the 0.1 step along z checked below, comes from the spawner.
		/// </summary>
		public override Target SpawnUnit() {
			return prefab.Instantiate(Vector3.zero, Quaternion.identity);
		}
	}

	/// <summary>A spawner of kind T added to the running scene, spawning soldiers; its ends are counted.</summary>
	T AddSpawner<T>(List<Target> spawned, int[] finished) where T : MissionUnitSpawner {
		T spawner = null;
		Engine.Build(() => {
			spawner = Kit.Make<T>(typeof(T).Name);
			Spawn spawn = spawner.gameObject.AddComponent<Spawn>();
			spawn.prefab = CampaignUnits.Soldier(typeof(T).Name + "Soldier", CampaignUnits.RED,
				Common.Bullet(typeof(T).Name + "Bullet", CampaignUnits.RED, new DamageConfigurator(1, 1, 1, 1)));
			// Each public field of T typed exactly MissionUnitSpawnerDelegate gets the new Spawn,
			// so every spawner kind is wired without naming its field.
			foreach (System.Reflection.FieldInfo f in typeof(T).GetFields()) {
				if (f.FieldType == typeof(MissionUnitSpawnerDelegate)) {
					f.SetValue(spawner, spawn);
				}
			}
		});
		// finished is a one-element array so the handler can raise a count that the caller keeps
		// reading; an int argument could not carry it back.
		spawner.onUnitSpawned += spawned.Add;
		spawner.onFinished += s => finished[0]++;
		return spawner;
	}

	static void DestroyAll(List<Target> units) {
		// Loops over a copy and skips dead units, so handlers that add to the list during the loop
		// do no harm and no unit is destroyed twice.
		foreach (Target unit in units.ToArray()) {
			if (unit.alive) {
				unit.Destroy();
			}
		}
	}

	[Fact]
	public void ArmorTakesItsOwnKindOfDamageAndNothingOnceDestroyed() {
		// With health 10, only the third Damage value reaches a Vehicles armor: 5, 5, 0, 5 returns
		// false, while 4 leaves 0.6, and RestoreRate 0.2 makes it 0.8.
		Armor armor = new Armor {type = Armor.Type.Vehicles, health = 10};
		int updates = 0;
		armor.onUpdated += a => updates++;
		Assert.False(armor.Apply(new Damage(5, 5, 0, 5)));
		Assert.True(armor.Apply(new Damage(0, 0, 4, 0)));
		Assert.Equal(0.6f, armor.rate, 4);
		armor.RestoreRate(0.2f);
		Assert.Equal(0.8f, armor.rate, 4);
		// The damage rate is measured against full health: 5 of 10 gives 0.5 although only 8 is
		// left, and 50 is capped at 1.
		Assert.Equal(0.5f, armor.GetDamageRate(new Damage(5)));
		Assert.Equal(1f, armor.GetDamageRate(new Damage(50)));
		Assert.True(armor.Apply(new Damage(20)));
		Assert.Equal(0f, armor.rate);
		// Once the rate is 0, both Apply forms return false; the three updates are the 4-point
		// hit, the restore and the 20-point hit.
		Assert.False(armor.Apply(new Damage(1)));
		Assert.False(armor.Apply(1f));
		Assert.Equal(3, updates);
		armor.SetRate(0.25f);
		Assert.Equal(0.25f, armor.rate);
		Assert.True(armor.CheckMask(1 << (int)Armor.Type.Vehicles | 1 << (int)Armor.Type.Infantry));
		Assert.False(armor.CheckMask(1 << (int)Armor.Type.Aircraft));
	}

	[Fact]
	public void HitsCarryTheShootersIdAndAUnitAtZeroArmorExplodesIntoThePool() {
		StartMission(DESTROY);
		Run("click StartButton", "frames 2");
		Unit tank = Find<Unit>("Tank");
		int shooter = 0, frags = 0;
		tank.onHit += (target, damage) => shooter = damage.weaponId;
		FragsController.Find().onAddedFragBonus += (id, type, points) => frags += points;

		// Weapon id 7 reaches onHit, and the third value, 2, leaves 4/6 of the tank's armor, which
		// fits a health of 6.
		tank.Hit(new DamageConfigurator(9, 9, 2, 9).GetDamageWithWeaponId(7), tank.position);
		Assert.Equal(7, shooter);
		Assert.Equal(4f / 6f, tank.armorRate, 4);
		tank.Hit(new Damage(0, 0, 10, 0, Player.id), tank.position);
		Assert.False(tank.alive);
		Assert.Equal(MissionPointsResult.VehiclesBonus, frags);
		Assert.NotNull(Find<UnitExplosionAnimation>());

		// The prefab hands back the same destroyed tank from the pool, with its armor full again.
		Unit again = Find<UnitSpawnerDelegate>().unitPrefab.Instantiate(Vector3.zero, Quaternion.identity);
		Assert.Same(tank, again);
		Assert.Equal(1f, again.armorRate);

		BigCannon cannon = Find<BigCannon>();
		cannon.Hit(new Damage(100), cannon.position);
		Assert.False(cannon.gameObject.activeSelf);
		// The cannon is only deactivated, and popping with its object gives a different one, so
		// the destroyed cannon is not handed out again.
		Assert.NotSame(cannon.gameObject, SceneResources.Pop(cannon.gameObject, Vector3.zero, Quaternion.identity));
	}

	[Fact]
	public void AnAirshipBackFromThePoolHasItsEngineWhole() {
		StartMission(2);
		Run("click StartButton", "seconds 0.5");
		Airship airship = Find<Airship>();
		AirshipEngine engine = airship.GetComponentInChildren<AirshipEngine>();
		// The fourth damage value, 2, disables the engine's collider and halves the airship's
		// armor; the respawned airship must be the same one, with its engine whole and listed
		// again among RED's units.
		engine.Hit(new Damage(0, 0, 0, 2), engine.position);
		Assert.Equal(0.5f, airship.armorRate);
		Assert.False(engine.engineCollider.enabled);
		airship.Destroy();

		Assert.Same(airship, Find<AirshipSpawnerDelegate>().SpawnUnit());
		Assert.True(engine.engineCollider.enabled && engine.enabled && engine.view.show);
		Assert.Equal(1f, engine.armorRate);
		Assert.Contains(engine, Fraction.Find(CampaignUnits.RED).units);
	}

	[Fact]
	public void TimedSpawnersKeepTheirLimitsAndFinishWhenTheirLastUnitIsGone() {
		StartMission(DESTROY);
		List<Target> units = new List<Target>();
		int[] finished = {0};
		// Two units come at once, at most two live together and three are made in all; unitCount
		// counts units made, as its step from 2 to 3 after one loss shows.
		UnitTimeSpawner time = AddSpawner<UnitTimeSpawner>(units, finished);
		time.prespawnCount = 2;
		time.maxUnitLimit = 2;
		time.maxUnitCount = 3;
		time.spawnDelay = 0.1f;
		Run("frames 1");
		Assert.Equal(2, time.unitCount);
		Assert.Equal(new Vector3(0, 0, 0.1f), units[1].position - units[0].position);
		Run("seconds 1");
		Assert.Equal(2, time.unitCount);
		units[0].Destroy();
		Run("seconds 1");
		Assert.Equal(3, time.unitCount);
		Assert.Equal(1, time.losses);
		// This spawner finishes inside DestroyAll, with no frame run, as soon as its last unit is
		// gone.
		Assert.Equal(0, finished[0]);
		DestroyAll(units);
		Assert.Equal(1, finished[0]);

		units.Clear();
		UnitTimeLimitSpawner limit = AddSpawner<UnitTimeLimitSpawner>(units, finished);
		limit.spawnDelay = 0.1f;
		limit.time = 0.5f;
		// At 0.3 s of its 0.5 s window, losing every unit does not finish it; after the window its
		// count stops rising, and it finishes once those units are gone.
		Run("seconds 0.3");
		DestroyAll(units);
		Assert.Equal(1, finished[0]);
		Run("seconds 1");
		int count = limit.unitCount;
		Run("seconds 1");
		Assert.Equal(count, limit.unitCount);
		DestroyAll(units);
		Assert.Equal(2, finished[0]);

		units.Clear();
		UnitFrameSpawner frame = AddSpawner<UnitFrameSpawner>(units, finished);
		frame.spawnDelay = 0.1f;
		frame.lifeTime = 0.5f;
		// A frame spawner finishes on a later frame, not inside DestroyAll, so two frames run
		// before checking, and it finishes only once.
		Run("seconds 1");
		Assert.Equal(3, frame.unitCount);
		Assert.Equal(2, finished[0]);
		DestroyAll(units);
		Run("frames 2");
		Assert.Equal(3, finished[0]);
		Run("seconds 1");
		Assert.Equal(3, finished[0]);

		// A window that closes after its last unit is gone, with none spawned since, finishes once.
		units.Clear();
		UnitTimeLimitSpawner early = AddSpawner<UnitTimeLimitSpawner>(units, finished);
		early.prespawnCount = 1;
		early.spawnDelay = 1;
		early.time = 0.5f;
		// Prespawn makes one unit, and the 1 s delay outlasts the 0.5 s window, so losing that
		// unit at 0.2 s yields the single finish seen by 1.2 s.
		Run("seconds 0.2");
		DestroyAll(units);
		Run("seconds 1");
		Assert.Equal(4, finished[0]);
	}

	[Fact]
	public void WaveSpawnersWaitForEachWaveToBeClearedAndStopAtTheirTime() {
		StartMission(DESTROY);
		List<Target> units = new List<Target>();
		int[] finished = {0};
		UnitWaveSpawner waves = AddSpawner<UnitWaveSpawner>(units, finished);
		List<int> cleared = new List<int>();
		waves.onWaveFinished += (spawner, index) => cleared.Add(index);
		MissionUnitSpawnerDelegate spawn = waves.GetComponent<Spawn>();
		waves.waves = new[] {
			new UnitWaveSpawner.Wave {spawnerDelegate = spawn, unitCount = 2, spawnDelay = 0.2f},
			new UnitWaveSpawner.Wave {spawnerDelegate = spawn, unitCount = 1, spawnDelay = 0.2f}
		};
		// No StartButton click runs here, so MissionStarted is called by hand.
		waves.MissionStarted();
		Run("seconds 0.5");
		Assert.Equal(2, waves.unitCount);
		// The second wave waits while any unit of the first is alive: the count stays 2, and index
		// 0 is reported as soon as both units are gone.
		units[0].Destroy();
		Run("seconds 0.5");
		Assert.Equal(2, waves.unitCount);
		units[1].Destroy();
		Assert.Equal(new[] {0}, cleared);
		Run("seconds 0.5");
		Assert.Equal(3, waves.unitCount);
		DestroyAll(units);
		Assert.Equal(new[] {0, 1}, cleared);
		Assert.Equal(1, finished[0]);

		units.Clear();
		UnitFrameWaveSpawner timed = AddSpawner<UnitFrameWaveSpawner>(units, finished);
		timed.waves = new[] {
			new UnitFrameWaveSpawner.Wave {spawnerDelegate = timed.GetComponent<Spawn>(), unitCount = 1, spawnDelay = 0.1f},
			new UnitFrameWaveSpawner.Wave {spawnerDelegate = timed.GetComponent<Spawn>(), unitCount = 1, spawnDelay = 0.1f}
		};
		timed.time = 0.5f;
		// The first unit stays alive through the 0.5 s window, so only the first wave spawns, and
		// clearing it afterwards ends the spawner.
		timed.MissionStarted();
		Run("seconds 1");
		DestroyAll(units);
		Assert.Equal(1, timed.unitCount);
		Assert.Equal(2, finished[0]);
	}

	[Fact]
	public void PointsGiveTheMedalsAndTheTipAndTheBestResultIsKept() {
		StartMission(TUTORIAL);
		MissionPointsResult result = null;
		Engine.Build(() => {
			// With no logic elements the points are only what the test adds: 20 gives Good, 50
			// gives Great, and 100 passes the 75 for Awesome.
			result = Kit.Make<MissionPointsResult>("Result");
			result.elements = new PointsLogicElement[0];
			result.greatPoints = 50;
			result.awesomePoints = 75;
		});
		Run("click StartButton", "frames 2");
		result.IncreasePoints(20);
		Assert.Contains("InfoText: 00020", Show());
		Assert.Equal(MissionData.Status.Good, result.GetMissionStatus());
		Assert.Equal("Points need for 2 medals : 50", result.GetTipText());
		result.IncreasePoints(30);
		Assert.Equal(MissionData.Status.Great, result.GetMissionStatus());
		Assert.Equal("Points need for 3 medals : 75", result.GetTipText());
		result.IncreasePoints(50);
		Assert.Equal(MissionData.Status.Awesome, result.GetMissionStatus());
		Assert.Equal("New record", result.GetTipText());
		result.DecreasePoints(500);
		Assert.Equal(0, result.points);

		CampaignData campaign = CampaignData.Find();
		MissionData mission = campaign.missionData[TUTORIAL];
		// A mission keeps its best: Good after Great leaves Great, 100 after 200 is refused, and
		// Great counts as 2 medals.
		mission.UpdateStatus(MissionData.Status.Great);
		mission.UpdateStatus(MissionData.Status.Good);
		mission.UpdateHighscore(200);
		Assert.False(mission.UpdateHighscore(100));
		Assert.Equal(MissionData.Status.Great, mission.status);
		Assert.True(mission.nextMission.open);
		Assert.Equal(2, campaign.medalCount);
		Assert.Equal(2, Player.medalCount);
		Assert.Equal(200, campaign.highscore);
		// 100 points is below the stored 200, so the tip names the best score instead of New
		// record.
		result.IncreasePoints(100);
		Assert.Equal("Best score : 200", result.GetTipText());

		TimePointsLogic time = Find<TimePointsLogic>();
		Run("seconds 10");
		Assert.Equal(900, time.GetBonusPoints());
		Assert.Equal(1000, Find<PlayerHealthRateLogic>().GetBonusPoints());
	}

	[Fact]
	public void FragsCountOnlyForThePlayerAndSurvivalBonusFallsWithEachLoss() {
		PlayerPrefs.SetInt("Mission", 2);
		Start("Campaign");
		FragPointsLogic frags = Find<FragPointsLogic>();
		Run("click StartButton", "seconds 1");
		// A frag for any id but Player.id leaves the shown points at 0; the player's own 150 shows
		// at once.
		FragsController.Find().AddFragBonus(Player.id + 1, FragsController.FragType.Tank, 150);
		Assert.Contains("InfoText: 00000", Show());
		FragsController.Find().AddFragBonus(Player.id, FragsController.FragType.Tank, 150);
		Assert.Contains("InfoText: 00150", Show());
		Run("seconds 4");
		// The survival bonus starts at 2000 and loses one unit bonus for each loss, here four
		// aircraft and two infantry by the fifth second.
		Assert.Equal(2000 - 4 * MissionPointsResult.AircraftBonus - 2 * MissionPointsResult.InfantryBonus, frags.GetBonusPoints());
	}

	[Fact]
	public void ShotsAndTheirTrailsComeFromThePoolAndGoBackToIt() {
		StartMission(TRANSPORT);
		Run("click StartButton", "seconds 0.5");
		Airplane plane = Player.Find().plane;
		HashSet<Bullet> bullets = new HashSet<Bullet>();
		HashSet<Trail> trails = new HashSet<Trail>();
		int shots = 0;
		plane.machineGun.onFire += weapon => shots++;
		// Over 45 frames the gun fires only 10 shots, and just 4 to 7 distinct bullets are seen,
		// so bullets are reused from the pool.
		for (int i = 0; i < 45; i++) {
			plane.Fire();
			Run("frames 1");
			foreach (Object o in Object.FindObjectsOfType(typeof(Bullet))) {
				bullets.Add((Bullet)o);
				Assert.Equal("SparrowBullet", o.name);
			}
			foreach (Object o in Object.FindObjectsOfType(typeof(Trail))) {
				trails.Add((Trail)o);
			}
		}
		Assert.Equal(10, shots);
		Assert.InRange(bullets.Count, 4, 7);
		Run("seconds 3");
		Assert.Empty(Object.FindObjectsOfType(typeof(Bullet)));
		Assert.Empty(Object.FindObjectsOfType(typeof(Trail)));
	}
}
