/*
 * Checks the rules the multiplayer code depends on: bot joining and leaving, frag and assist
 * points, the players-list text, packed plane locations, and the mean latency. The hosting, lookup
 * and label helpers come from MultiplayerTest; PlaneMovementExt copies are also built directly
 * here.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The rules the multiplayer jobs rest on: bot limits, frag and assist points, the players
/// list's text, the packed plane location and the latency's mean.</summary>
public class MultiplayerRulesTests : MultiplayerTest {
	[Fact]
	public void BotsJoinOneAnIntervalUpToTheLimitAndAllAboveItLeaveAtOnce() {
		Hosting();
		BotSpawner spawner = Get<BotSpawner>();
		PlayersStatistics statistics = Get<PlayersStatistics>();
		// Four players at most, this one counted, and two bots at most.
		Assert.Equal(2, spawner.botLimit);
		// Bots join one at a time: 1 after a second, 2 after three, with three players listed.
		Run("seconds 1");
		Assert.Equal(1, spawner.botCount);
		Run("seconds 2");
		Assert.Equal(2, spawner.botCount);
		Assert.Single(spawner.bots);
		Assert.Equal(3, statistics.players.Count);

		// Lowering maxUnitLimit to 2 removes one bot within a second, leaving one flying plane.
		spawner.maxUnitLimit = 2;
		Run("seconds 1");
		Assert.Equal(1, spawner.botCount);
		Assert.Equal(2, statistics.players.Count);
		Assert.Single(FlyingPlanes());

		// A limit of 0 gives a bot limit of -1, and every bot leaves within a second, leaving only
		// "Player".
		spawner.maxUnitLimit = 0;
		Assert.Equal(-1, spawner.botLimit);
		Run("seconds 1");
		Assert.Equal(0, spawner.botCount);
		Assert.Equal("Player", Assert.Single(statistics.players).nickname);
	}

	[Fact]
	public void AFragIsAPointForTheLastHitInTheStepAndAnAssistTheShareOfDamageInTens() {
		Hosting();
		var frags = new List<string>();
		FragsController.Find().onAddedFragBonus += (id, type, points) => frags.Add(id + " " + type + " " + points);
		PlayersStatistics statistics = Get<PlayersStatistics>();

		UnitMP tank = GameObject.Find("Tank2").GetComponent<UnitMP>();
		// The tank is worth 100; the two hits give 70 to id 0 and 20 to id 7, and player 0's score
		// becomes 70.
		tank.GetComponent<FragBonus>().points = 100;
		tank.Hit(new Damage(0, 0, 3, 0, 0), tank.position);
		tank.Hit(new Damage(0, 0, 1, 0, 7), tank.position);
		Assert.Equal(new[] {"0 Tank 70", "7 Tank 20"}, frags);
		Assert.Equal(70, statistics.GetPlayerByID(0).score);

		Run("seconds 2");
		List<AirplaneMP> bots = FlyingPlanes();
		frags.Clear();
		// A hit from id 0 and then the second bot's explosion give id 0 one point and take one
		// from that bot, so the scores become 71 and -1.
		bots[0].Hit(new Damage(0, 0, 0, 2, 0), bots[0].position);
		bots[1].Hit(new Damage(0, 0, 0, 1, 0), bots[1].position);
		Run("frames 1");
		bots[1].Explode();
		Assert.Equal(new[] {"0 Airplane 1", bots[1].id + " Airplane -1"}, frags);
		Assert.Equal(71, statistics.GetPlayerByID(0).score);
		Assert.Equal(-1, statistics.GetPlayerByID(bots[1].id).score);
	}

	[Fact]
	public void ThePlayersListTravelsAsIdNicknameScoreSeparatedBySemicolons() {
		var list = new List<PlayersStatistics.PlayerInfo> {
			new PlayersStatistics.PlayerInfo(0, "Player", 2), new PlayersStatistics.PlayerInfo(100, "Baron", 5),
			new PlayersStatistics.PlayerInfo(1, "Ace", 2)
		};
		string text = PlayersStatistics.PlayerInfo.ListToString(list);
		// Each player is written as id:nickname:score, and parsing then writing gives back the
		// same text.
		Assert.Equal("0:Player:2;100:Baron:5;1:Ace:2", text);
		PlayersStatistics.PlayerInfo[] parsed = PlayersStatistics.PlayerInfo.ParseArray(text);
		Assert.Equal(text, PlayersStatistics.PlayerInfo.ListToString(new List<PlayersStatistics.PlayerInfo>(parsed)));
		// Four fields do not parse, so the result is null.
		Assert.Null(PlayersStatistics.PlayerInfo.Parse("3:Dr:No:1"));
		// A nickname with the separators, typed in the profile, comes back whole.
		list.Insert(0, new PlayersStatistics.PlayerInfo(3, "Dr:No;50%", 1));
		parsed = PlayersStatistics.PlayerInfo.ParseArray(PlayersStatistics.PlayerInfo.ListToString(list));
		Assert.Equal(new[] {"Dr:No;50%", "Player"}, new[] {parsed[0].nickname, parsed[1].nickname});

		// A client gets the list in this form; it shows best first, equal scores in the order of joining.
		Hosting();
		// Scores 5, 2, 2 are listed Baron, Player, Ace: best first, with equal scores kept in list
		// order.
		Get<PlayersStatistics>().RPCPlayersListUpdated(text);
		Assert.Equal(new[] {"Baron", "Player", "Ace"}, new[] {Text("Nickname1"), Text("Nickname2"), Text("Nickname3")});
		Assert.Equal(new[] {"5", "2", "2"}, new[] {Text("Score1"), Text("Score2"), Text("Score3")});
	}

	static List<AirplaneMP> FlyingPlanes() {
		var planes = new List<AirplaneMP>();
		foreach (AirplaneMP plane in Object.FindObjectsOfType(typeof(AirplaneMP))) {
			if (plane.alive) {
				planes.Add(plane);
			}
		}
		return planes;
	}

	/// <summary>
	/// Builds a bare plane facing +z, or -z when reverse is true, with its movement driving its own
	/// transform.
	/// </summary>
	static PlaneMovementExt Plane(bool reverse) {
		GameObject go = new GameObject("Plane");
		go.transform.rotation = Quaternion.Euler(0, reverse ? 180 : 0, 0);
		PlaneMovementExt movement = go.AddComponent<PlaneMovementExt>();
		movement.plane = go.transform;
		return movement;
	}

	[Fact]
	public void APackedLocationGivesBackThePositionAndThePitchWithinOneStep() {
		Start("Multiplayer");
		// A plane's heading at its start (+z or -z) is known to every copy; the pitch goes all round.
		foreach (bool reverse in new[] {false, true}) {
			foreach (Vector3 position in new[] {new Vector3(0, 3.3f, -12.34f), new Vector3(0, -0.8f, 37.5f)}) {
				for (int pitch = 0; pitch < 360; pitch += 15) {
					PlaneMovementExt source = Plane(reverse);
					source.transform.position = position;
					source.transform.Rotate(-pitch, 0, 0);
					PlaneMovementExt copy = Plane(reverse);
					copy.SetLocation(source.location);
					Transform a = source.transform, b = copy.transform;
					// The allowed error is 50/4096 in z, 5/256 in y, and 360/512 degrees in each
					// direction.
					Assert.InRange(Mathf.Abs(a.position.z - b.position.z), 0, 50f / 4096);
					Assert.InRange(Mathf.Abs(a.position.y - b.position.y), 0, 5f / 256);
					Assert.InRange(Vector3.Angle(a.forward, b.forward), 0, 360f / 512);
					Assert.InRange(Vector3.Angle(a.up, b.up), 0, 360f / 512);
				}
			}
		}
	}

	[Fact]
	public void TheLatencyLabelShowsTheMeanOfTheSamplesInMilliseconds() {
		Hosting();
		Assert.Equal("0", Text("LatencyLabel"));
		// The samples come from remote planes' locations: another machine's.
		Latency.SetValue(0.05f);
		Latency.SetValue(0.1f);
		Run("seconds 0.3");
		Assert.Equal("75", Text("LatencyLabel"));
		Run("seconds 0.3");
		Assert.Equal("75", Text("LatencyLabel"));
	}
}
