/*
 * Drives the Multiplayer, Server and ServerMenu scenes with scripted input and checks what the
 * hosting peer shows, stores and logs. The abstract base supplies Hosting, which picks a scenario
 * and runs the clock just past the search time-out so this peer becomes the server. It also
 * supplies lookups for the UI state, a named text and the first object of a type. Each test starts
 * a scene, advances it with Run commands of seconds, frames, clicks and holds, then asserts on the
 * network role, UI texts, PlayerPrefs and the log. Within a test the timings build on one another,
 * so changing one delay shifts every later check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What the multiplayer tests share: the scene hosted on this peer and what it shows.</summary>
public abstract class MultiplayerTest : GameTest {
	/// <summary>Starts the scene on the scenario and waits out the search, until this peer hosts.</summary>
	protected void Hosting(Scenario.Multiplayer scenario = Scenario.Multiplayer.Deathmatch) {
		MultiplayerScenarioLoader.SetScenario(scenario);
		Start("Multiplayer");
		// The extra 0.2 seconds carries the run just beyond the time-out; the invariant culture
		// writes the number with a dot, as the literal Run commands do, whatever the machine's
		// locale.
		Run("seconds " + (MultiplayerScene.SEARCHING_TIME_OUT + 0.2f).ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// With no controller in the scene the lookup yields null, and reading currentState then throws
	/// instead of failing an assertion.
	/// </summary>
	protected static string State() {
		return ((UIStatesController)Object.FindObjectOfType(typeof(UIStatesController))).currentState;
	}

	/// <summary>
	/// GameObject.Find returns null for a name with no active object, so a wrong or hidden name
	/// ends in a null reference.
	/// </summary>
	protected static string Text(string name) {
		return GameObject.Find(name).GetComponent<UIText>().text;
	}

	/// <summary>
	/// Yields the first loaded object of type T, or null when there is none.
	/// </summary>
	protected static T Get<T>() where T : Object {
		return (T)Object.FindObjectOfType(typeof(T));
	}
}

/// <summary>The Multiplayer and Server scenes' jobs, typed at the host as a player would.</summary>
public class MultiplayerTests : MultiplayerTest {
	[Fact]
	public void TheSearchTimesOutAndThisPeerHostsTheScenario() {
		MultiplayerManager.SetGameType("deathmatch");
		Start("Multiplayer");
		Assert.Equal("NetworkInfoScreen", State());
		Assert.Equal("SEARCHING GAME...", Text("NetworkMessage"));
		// At 1.8 seconds the client must still be searching; the next 0.4, 2.2 in all, must carry
		// it past the time-out into hosting.
		Run("seconds 1.8");
		Assert.Equal(Client.State.Searching, Client.Find().state);
		Assert.False(Network.isServer);

		Run("seconds 0.4");
		Assert.Equal(Client.State.TimeOut, Client.Find().state);
		Assert.True(Network.isServer);
		Assert.True(Logged("Server registered"));
		// The list is asked for under the same game type set at the start, and one frame lets the
		// reply arrive before polling; Assert.Single requires exactly one registered host.
		MasterServer.RequestHostList("deathmatch");
		Run("frames 1");
		Assert.Equal("Player's game", Assert.Single(MasterServer.PollHostList()).gameName);
		Assert.NotNull(GameObject.Find("Map1(Clone)"));
		Assert.Equal(Network.player, GameObject.Find("Deathmatch(Clone)").GetComponentInChildren<NetworkView>().owner);
	}

	[Fact]
	public void TheListShowsThePlayerAndTheBotsThatJoin() {
		Hosting();
		Assert.Equal("PlayersStatisticsScreen", State());
		Assert.Equal("DEATHMATCH", Text("StatisticsTitle"));
		// At first only the player's row is filled and the other three are empty.
		Assert.Equal(new[] {"Player", "", "", ""}, new[] {Text("Nickname1"), Text("Nickname2"), Text("Nickname3"), Text("Nickname4")});
		Assert.Equal("0", Text("Score1"));

		// After 2.2 seconds two bots have joined, filling rows 2 and 3 while row 4 stays empty.
		Run("seconds 2.2");
		Assert.NotEqual("", Text("Nickname2"));
		Assert.NotEqual("", Text("Nickname3"));
		Assert.Equal("", Text("Nickname4"));
		Assert.Contains("Title: " + Text("Nickname3"), Show());
	}

	[Fact]
	public void StartSpawnsThePlaneAndFragsAndAssistsCountIntoTheListAndTheInfoBar() {
		Hosting();
		// The 2.3 seconds leave time for both bonuses to appear before Start is pressed.
		Run("seconds 2.3");
		Assert.Equal(2, Object.FindObjectsOfType(typeof(MPBonus)).Length);
		Run("click StartButton");
		Assert.Equal("HUD", State());
		Airplane plane = Player.Find().plane;
		Assert.Equal("GreenSparrow", plane.name);
		Assert.Equal("0/12", Text("InfoText"));

		// One drop leaves two bombs; a second later the hit has scored 10 and, with the Ammo
		// message, the count is back to three.
		Run("seconds 0.5", "click BombButton");
		Assert.Equal(2, plane.bombLauncher.bombCount);
		Run("seconds 1");
		Assert.Equal("10/12", Text("InfoText"));
		Assert.Equal("10", Text("Score1"));
		Assert.Contains("Message: Ammo", Show());
		Assert.Equal(3, plane.bombLauncher.bombCount);

		// The shots meet the repair kit ahead and leave it to the damaged plane, which it heals.
		plane.armor.SetRate(0.5f);
		Run("seconds 0.7", "hold FireButton 0.5");
		Assert.Equal(1f, plane.armorRate);
		// Further fire adds one frag: 10 + 1 gives 11 of the 12 needed.
		Run("hold FireButton 0.5");
		Assert.Equal("11/12", Text("InfoText"));
		Assert.Equal("11", Text("Score1"));
	}

	[Fact]
	public void TheFirstToTheFragsForWinEndsTheGameTheLeaderboardGrowsAndContinueRestarts() {
		// Seeds the leaderboard with 5 frags so the game's own frags can be seen adding to it.
		PlayerPrefs.SetInt("Frags", 5);
		Hosting();
		Run("seconds 2.3", "click StartButton", "seconds 0.5", "click BombButton", "seconds 1.7",
			"hold FireButton 0.5", "seconds 0.5", "hold FireButton 0.5");
		Assert.Equal("12/12", Text("InfoText"));
		Assert.Equal("PlayersStatisticsScreen", State());
		Assert.Contains("[ContinueButton]", Show());
		Assert.DoesNotContain("[StartButton]", Show());
		// The 5 already stored plus the 12 of this game make 17.
		Assert.Equal(17, PlayerPrefs.GetInt("Frags"));

		Run("seconds 3.5");
		Assert.True(Game.pause);
		Assert.False(Network.isServer);
		// Continue reloads the Multiplayer scene, so its load is logged a second time; 2.2 seconds
		// later this peer hosts again with the score back at 0.
		Run("click ContinueButton", "frames 1");
		Assert.Equal(2, log.Count(line => line == "[engine] LoadLevel Multiplayer"));
		Assert.False(Game.pause);
		Run("seconds 2.2");
		Assert.True(Network.isServer);
		Assert.Equal("0", Text("Score1"));
	}

	[Fact]
	public void AWonGameAddsItsFragsToTheLeaderboardOnceThoughAPlaneCrashesAfter() {
		Hosting();
		// Set after Hosting because the scenario object exists only once the scene hosts; with 5
		// to win, the single bomb's 10 frags end the game.
		Get<DeathmatchScenario>().fragsForWin = 5;
		Run("click StartButton", "seconds 0.5", "click BombButton", "hold DownButton 1", "seconds 1");
		// The crash after the win must leave the stored total at the 10 frags of the bomb.
		Assert.Null(Player.Find().plane);
		Assert.Equal(10, PlayerPrefs.GetInt("Frags"));
	}

	[Fact]
	public void EveryGameOfASessionFillsTheListWithBots() {
		Hosting();
		for (int game = 0; game < 5; game++) {
			Run("seconds 2.2");
			Assert.NotEqual("", Text("Nickname3"));
			// Each round leaves to the menu, re-enters through the first slot and waits to host
			// again, so the loop checks five fresh games in one session.
			Run("click LeaveButton", "frames 1", "click MultiplayerButton", "click MultiplayerSlot1", "seconds 2.2");
		}
	}

	[Fact]
	public void ALostPlaneBringsTheListBackAfterTheDelayAndLeaveReturnsToTheMenu() {
		Hosting();
		Run("seconds 0.3", "click StartButton", "hold DownButton 1", "seconds 0.5");
		Assert.Null(Player.Find().plane);
		// The crash costs one frag, so the score goes from 0 to -1.
		Assert.Equal("-1/12", Text("InfoText"));
		Assert.Equal("-1", Text("PlayerScore"));
		// Two seconds on the HUD still shows and one more brings the list, so the delay ends
		// between 2.5 and 3.5 seconds after the crash.
		Run("seconds 2");
		Assert.Equal("HUD", State());

		Run("seconds 1");
		Assert.Equal("PlayersStatisticsScreen", State());
		// With -1 the player now sits in the third row, below both bots.
		Assert.Equal("Player", Text("Nickname3"));
		Assert.Equal("-1", Text("Score3"));
		Run("click StartButton");
		Assert.NotNull(Player.Find().plane);
		Run("click MenuButton");
		Assert.Contains("[BackButton]", Show());
		Run("click BackButton");
		Assert.Equal("HUD", State());

		Run("click MenuButton", "click LeaveButton", "frames 1");
		Assert.Equal(Game.mainMenuScene, Application.loadedLevelName);
		Assert.False(Network.isServer);
	}

	[Fact]
	public void TheTeamChoiceSpawnsIntoTheTeamAndDestroyingTheOtherTeamsTargetsIsVictoryThenTheMenu() {
		// The Assault scenario opens on team selection with both teams empty.
		Hosting(Scenario.Multiplayer.Assault);
		Assert.Equal("TeamSelection", State());
		Assert.Equal("0", Text("GreenTeamSize"));
		Assert.Equal("0", Text("RedTeamSize"));
		Run("click RedTeamButton");
		Assert.Equal("Spawn", State());
		// Choosing red puts this peer in the second team's player list.
		Assert.Contains(Network.player, Get<MultiplayerAssaultScenario>().teams[1].players);

		Run("click SpawnButton");
		Airplane plane = Player.Find().plane;
		Assert.Equal("RedSparrow", plane.name);
		Assert.DoesNotContain("[SpawnButton]", Show());
		// Half a second after the second bomb there is no victory yet; one more second brings it.
		Run("seconds 5.9", "click BombButton", "seconds 0.6", "click BombButton", "seconds 0.5");
		Assert.DoesNotContain("Victory", Show());
		Run("seconds 1");
		Assert.Contains("Message: Victory", Show());
		Run("seconds 3", "click MenuButton", "frames 1");
		Assert.Equal(Game.mainMenuScene, Application.loadedLevelName);
		Assert.False(Network.isServer);
	}

	[Fact]
	public void TheSpawnScreenComesBackAfterTheDelayAndLosingOnesOwnTargetsIsDefeat() {
		Hosting(Scenario.Multiplayer.Assault);
		Run("click GreenTeamButton", "click SpawnButton", "hold DownButton 1", "seconds 0.5");
		Assert.Null(Player.Find().plane);
		Assert.DoesNotContain("[SpawnButton]", Show());
		Run("seconds 3");
		Assert.Contains("[SpawnButton]", Show());

		// The other team's bombs, dropped on another machine, reach the server as hits.
		foreach (Target target in Get<MultiplayerAssaultScenario>().teams[1].targets.ToArray()) {
			target.Hit(new Damage(0, 0, 4, 0, 1), target.position);
		}
		Run("seconds 1.1");
		Assert.Contains("Message: Defeat", Show());
	}

	[Fact]
	public void TheServerMenuStartHostsTheChosenScenario() {
		Start("ServerMenu");
		Assert.Equal("StartGame", State());
		// The chosen scenario loads the Server scene, which hosts Assault after 2.2 seconds.
		Run("click ServerAssault");
		Assert.Equal("Server", Application.loadedLevelName);
		Run("seconds 2.2");
		Assert.True(Network.isServer);
		Assert.NotNull(GameObject.Find("Assault(Clone)"));
		Assert.Equal("TeamSelection", State());
	}
}
