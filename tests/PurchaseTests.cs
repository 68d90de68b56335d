/*
 * Tests the full-version purchase that guards the fourth campaign mission, using the scene-driving
 * helpers of the base class. Unpaid attempts and the three ways of closing the screen must leave
 * FullVersion unset and never load Campaign. A paid answer, arranged before the upgrade click,
 * sets FullVersion, and Continue then loads the mission; later openings go straight to it. The
 * start-up restore is checked through its PlayerPrefs flag, which stops it from running again.
 */
using UnityEngine;
using Xunit;

/// <summary>The full-version purchase of the IAP mission (Mission4, page 2 of the campaign).</summary>
public class PurchaseTests : GameTest {
	[Fact]
	public void UnpaidUpgradeShowsConnectingThenFailedAndCancelOrContinueCloseWithoutLoading() {
		OpenPurchase();
		Assert.Contains("state: PurchaseScreen", Show());
		Assert.Contains("PurchaseInfo: ", Show());
		Run("click UpgradeButton");
		Assert.Contains("PurchaseConnecting: CONNECTING", Show());
		// Two frames give the billing reply time to come back; with no paid answer it reports
		// failure.
		Run("frames 2");
		Assert.Contains("PurchaseFailed: FAILED", Show());
		Run("click ContinueButton");
		Assert.Contains("state: CampaignScreen", Show());

		// The slot reopens the purchase screen so Cancel, Close and Escape can each be tried in
		// turn.
		Run("click CampaignSlot1");
		Assert.Contains("PurchaseInfo: ", Show());
		Run("click CancelButton");
		Assert.Contains("state: CampaignScreen", Show());
		Run("click CampaignSlot1", "click CloseButton");
		Assert.Contains("state: CampaignScreen", Show());
		Run("click CampaignSlot1", "key Escape");
		Assert.Contains("state: CampaignScreen", Show());
		Assert.False(Logged("[engine] LoadLevel Campaign"));
		Assert.False(PlayerPrefs.HasKey("FullVersion"));
	}

	[Fact]
	public void AStartAtANamedScenePassesThroughBootAndKeepsTheCheck() {
		// Starting at the main menu must still pass through Boot, where the purchase check
		// survives.
		OpenPurchase(Game.mainMenuScene);
		Assert.True(Logged("[engine] LoadLevel Boot"));
		Assert.Contains("state: PurchaseScreen", Show());
		Assert.False(Logged("[engine] LoadLevel Campaign"));
	}

	[Fact]
	public void TheRestoreAtStartFindsNothingAndIsNotAskedAgain() {
		Start();
		Run("frames 3");
		Assert.True(Logged("transactionsRestored"));
		// The flag set by the restore persists across the second Start, which is why billing is
		// not queried again.
		Assert.Equal(1, PlayerPrefs.GetInt("RestoreFullVersion"));
		Assert.False(PlayerPrefs.HasKey("FullVersion"));
		log.Clear();
		Start();
		Run("frames 3");
		Assert.False(Logged("billingSupported"));
	}

	[Fact]
	public void APaidUpgradeUnlocksTheMission() {
		OpenPurchase();
		// Arranges a paid answer before the click, so the two frames end in the thank-you screen.
		AndroidJavaObject.AnswerPaid();
		Run("click UpgradeButton", "frames 2");
		Assert.Contains("PurchaseThanks: THANK YOU", Show());
		Assert.Equal(1, PlayerPrefs.GetInt("FullVersion"));
		Assert.False(Logged("[engine] LoadLevel Campaign"));
		Run("click ContinueButton");
		Assert.True(Logged("[engine] LoadLevel Campaign"));
		Assert.Equal((int)Scenario.Campaign.Mission4, MissionLoader.mission);

		// From then on the mission starts at once.
		log.Clear();
		OpenPurchase();
		Assert.True(Logged("[engine] LoadLevel Campaign"));
	}
}
