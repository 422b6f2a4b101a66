/*
 * Drives the main menu and the loading scene end to end: each test passes command strings to Run
 * (prefs, scene loads, waits, clicks, drags, key holds), then checks active objects, texts,
 * printed-line counts, transforms, materials and PlayerPrefs. Waits of 1.5 seconds after a section
 * change let the fade out and fade in finish before anything is checked. Later Run calls in a test
 * start from the state the earlier ones left, so the steps only hold in the order written.
 */
using UnityEngine;
using Xunit;

/// <summary>One test a job of the main menu and the loading scene (shared/JOBS.md 1 to 12).</summary>
public class MenuJobs : GameTest
{
	[Fact]
	public void MenuStartShowsTheLastPlaneAsksForAdsAndOpensTheMapAfterAMission()
	{
		// Each ad request must be printed exactly once on a start.
		Run("pref LAST_PLANE 3", "scene MainMenu", "wait 1");
		Assert.True(Active("A340"));
		Assert.False(Active("Cessna172"));
		Assert.Equal("Arbus H380", Text("AircraftName"));
		Assert.Equal(1, Printed("AdMob showInterstital"));
		Assert.Equal(1, Printed("AdMob showBanner Bottom"));
		Assert.False(Active("MissionMapScreen"));

		// TELA_MENU 2 opens the map section on start, and the pref is set back to 0 once used.
		Run("pref TELA_MENU 2", "scene MainMenu", "wait 1.5");
		Assert.True(Active("MissionMapScreen"));
		Assert.Equal(0, PlayerPrefs.GetInt("TELA_MENU"));
	}

	[Fact]
	public void ToolbarFadesOutShowsTheSectionFadesInAndMovesTheHighlight()
	{
		Run("scene MainMenu", "wait 1", "click MissionMap", "wait 0.15");
		// At 0.15 seconds the fader is still partly opaque and the section is not yet shown: it
		// switches only after the fade out.
		Assert.True(Get<Renderer>("Fader").material.color.a > 0f);
		Assert.False(Active("MissionMapScreen"));
		Run("wait 1.5");
		Assert.True(Active("MissionMapScreen"));
		Assert.Equal(0f, Get<Renderer>("Fader").material.color.a);
		Assert.Equal(Obj("MissionMap").transform.position, Obj("SelectedOption").transform.position);

		Run("click Aircraft", "wait 1.5");
		Assert.False(Active("MissionMapScreen"));
		Assert.Equal(Obj("Aircraft").transform.position, Obj("SelectedOption").transform.position);

		Run("click Buy", "wait 1.5");
		Assert.True(Active("AircraftInfo"));
		Assert.True(Active("AircraftStrip"));
		Assert.False(Active("Toolbar"));
	}

	[Fact]
	public void TappingAnAircraftShowsItsModelNamePriceBarsAndBuyPanel()
	{
		Run("scene MainMenu", "wait 1", "click Buy", "wait 1.5", "click StripBoeing767", "wait 1.5");
		// The Boeing767 slot is three 1.25 steps left of the Cessna's at 0: 3 × -1.25 = -3.75.
		Assert.Equal(-3.75f, Obj("AircraftStrip").transform.localPosition.x, 3);
		Assert.True(Active("Boeing767"));
		Assert.False(Active("Cessna172"));
		Assert.Equal("Boing 0767", Text("AircraftName"));
		Assert.Equal("USD 1.99", Text("AircraftPrice"));
		// Each fill sits at 2 × (value / maximum − 1): engine 350 of 400 gives 2 × (0.875 − 1) =
		// -0.25, and a full bar gives 0.
		Assert.Equal(2f * (350f / 400f - 1f), Obj("BarEngineFill").transform.localPosition.x, 3);
		Assert.Equal(2f * (179000f / 368000f - 1f), Obj("BarWeightFill").transform.localPosition.x, 3);
		Assert.Equal(2f * (290f / 550f - 1f), Obj("BarWingAreaFill").transform.localPosition.x, 3);
		Assert.Equal(2f * (913f / 988f - 1f), Obj("BarCruiseSpeedFill").transform.localPosition.x, 3);
		Assert.True(Active("BuyInfo"));
	}

	[Fact]
	public void DraggingTheStripSnapsItToTheNearestSlotOrBackInsideItsBounds()
	{
		Run("scene MainMenu", "wait 1", "click Buy", "wait 1.5");
		// 45 pixels move the strip 1.5 to the left, nearer -1.25 than -2.5.
		Run("drag AircraftStrip -45 0 0.5");
		// At release the strip is still where the drag left it, because the snap tween needs the
		// next half second.
		Assert.Equal(-1.5f, Obj("AircraftStrip").transform.localPosition.x, 2);
		Run("wait 0.5");
		Assert.Equal(-1.25f, Obj("AircraftStrip").transform.localPosition.x, 3);

		// At 30 pixels per unit, 90 pixels move the strip 3 to the right, from -1.25 to 1.75, past
		// the first slot, so it settles at 0.
		Run("drag AircraftStrip 90 0 0.5", "wait 0.5");
		Assert.Equal(0f, Obj("AircraftStrip").transform.localPosition.x, 3);
		// A slow drag that ends over the A340's button is still a drag, not a tap on it.
		Run("drag AircraftStrip -30 30 1", "wait 1.5");
		Assert.Equal(-1.25f, Obj("AircraftStrip").transform.localPosition.x, 3);
		// The name stays the Cessna's, so neither the snap nor the release chose an aircraft.
		Assert.Equal("Cezna 1082", Text("AircraftName"));
		// Far past the left bound, it comes back to the Learjet's slot, the last one.
		Run("drag AircraftStrip -900 0 0.3", "wait 0.5");
		Assert.Equal(-5f, Obj("AircraftStrip").transform.localPosition.x, 3);
		// -5 is four steps of 1.25, and in that slot the Learjet's button sits at world x 0.
		Assert.Equal(0f, Obj("StripLearjet45").transform.position.x, 3);
	}

	[Fact]
	public void DraggingTheRotationAreaTurnsTheCameraAboutItsPivotAndRaisesIt()
	{
		Run("scene MainMenu", "wait 1");
		Transform camera = Obj("CameraCessna172").transform;
		float y = camera.localPosition.y;
		float before = Obj("Cessna172").transform.eulerAngles.y;
		Run("wait 0.5");
		// The model turns by itself when idle, so the drag is judged against an idle half second.
		float idle = Turn(before, Obj("Cessna172").transform.eulerAngles.y);

		before = Obj("Cessna172").transform.eulerAngles.y;
		Run("drag RotationArea -100 -100 0.5");
		float dragged = Turn(before, Obj("Cessna172").transform.eulerAngles.y);
		Assert.True(dragged > 2 * idle, dragged + " against " + idle);
		Assert.True(camera.localPosition.y > y);
		// One frame later the camera must face the plane to within about 2.6 degrees (cos⁻¹ 0.999)
		// and stay below height 5.1.
		Run("wait 0.017");
		Vector3 toPivot = (Obj("Cessna172").transform.position - camera.position).normalized;
		Assert.True(Vector3.Dot(toPivot, camera.forward) > 0.999f);
		Assert.True(camera.localPosition.y < 5.1f);
	}

	static float Turn(float from, float to)
	{
		// Gives the signed shortest turn in [-180, 180) between angles in [0, 360): from 350 to
		// 10, (10 − 350 + 540) % 360 − 180 = 20. Adding 540 keeps the left operand positive, since
		// C#'s % keeps the sign of a negative one.
		return (to - from + 540f) % 360f - 180f;
	}

	[Fact]
	public void BuyingAnAircraftAsksBillingAndOnlyAPaidAnswerOwnsIt()
	{
		Run("scene MainMenu", "wait 1", "click Buy", "wait 1.5", "click StripBoeing747", "wait 1.5", "click BuyButton");
		// Without payForTest, billing answers not paid: the plane stays unowned and the buy panel
		// stays open.
		Assert.Equal(1, Printed("Billing buyProductWithId " + AircraftPurchaseController.PURCHASE_BOEING_747 + ": not paid"));
		Assert.Equal(0, PlayerPrefs.GetInt("OWNb747"));
		Assert.True(Active("BuyInfo"));

		InAppBillingController.sharedInstance().payForTest = true;
		Run("click BuyButton");
		Assert.Equal(1, PlayerPrefs.GetInt("OWNb747"));
		Assert.False(Active("BuyInfo"));
		Assert.Equal((int)AircraftSelection.AircraftType.b747, PlayerPrefs.GetInt("SELECTED_AIRCRAFT"));
	}

	[Fact]
	public void TappingAnAirportListsItsMissionsAndTappingAMissionShowsAndChoosesIt()
	{
		Run("pref MissionComplete13 2", "pref MissionComplete37 2", "scene MainMenu", "wait 1", "click MissionMap", "wait 1.5", "click AirportSBGL", "wait 0.5");
		Assert.Equal("CEZNA 1082: LAND AT SBGL", Text("MissionLabel0"));
		Assert.Equal("BOING 0747: LAND AT SBGL", Text("MissionLabel2"));
		Assert.True(Active("Check2"));
		Assert.False(Active("Check0"));
		// The chosen airport's marker is doubled, 32 against 16 for the others.
		Assert.Equal(140f, Obj("MapImage").transform.localPosition.x, 3);
		Assert.Equal(32f, Obj("AirportSBGL").transform.localScale.x, 3);
		Assert.Equal(16f, Obj("AirportSBRJ").transform.localScale.x, 3);
		Assert.Equal("MissionOpen", Get<Renderer>("MissionButton0").material.name);
		// A MissionComplete value of 2 shows the MissionCompleted material, as mission 13 does
		// here.
		Assert.Equal("MissionCompleted", Get<Renderer>("MissionButton13").material.name);

		Run("click MissionLabel1");
		// Titles number missions from 1, so index 1 reads MISSION 02.
		Assert.Equal("MISSION 02", Text("MissionTitle"));
		Assert.Equal("TAKE OFF FROM SBGL WITH YOUR CEZNA 1082 AND FLY OVER 1500 FEET TO COMPLETE THIS MISSION", Text("MissionDescription"));
		Assert.Equal(1, BotaoMissionManager.missaoSelecionada);

		// SDMC has seven missions: SBGL's tenth check goes with its label.
		Assert.True(Active("Check9"));
		Run("click AirportSDMC", "wait 0.5");
		// Labels and checks past an airport's mission count are blanked and hidden, not kept from
		// the previous airport.
		Assert.Equal("", Text("MissionLabel9"));
		Assert.False(Active("Check9"));
	}

	[Fact]
	public void FlyLoadsTheChosenOpenMissionThroughTheLoadingScene()
	{
		Run("scene MainMenu", "wait 1", "click MissionMap", "wait 1.5", "click AirportSBGL", "wait 0.5", "click MissionLabel0", "click Fly", "wait 1");
		// Fly goes through the loading scene, which loads FlightSim within the second. Mission 0
		// is stored both as the mission to fly and as the last one.
		Assert.Equal(1, Printed("LoadLevel LoadingScene"));
		Assert.Equal("FlightSim", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("Mission"));
		Assert.Equal(0, PlayerPrefs.GetInt("LAST_MISSION"));
		Assert.Equal("Cessna172", Plane.name);
	}

	[Fact]
	public void BackGoesToTheRootAndQuitsFromIt()
	{
		Run("scene MainMenu", "wait 1", "click MissionMap", "wait 1.5", "click BackButton", "wait 1.5");
		Assert.False(Active("MissionMapScreen"));
		Assert.Equal(0, Printed("Application.Quit"));
		Run("click BackButton");
		Assert.Equal(1, Printed("Application.Quit"));

		// Held for half a second, the device's key acts once.
		Run("platform Android", "click MissionMap", "wait 1.5", "hold Escape 0.5", "wait 1.5");
		Assert.False(Active("MissionMapScreen"));
		Assert.Equal(1, Printed("Application.Quit"));
	}

	[Fact]
	public void FacebookInviteGreysTheButtonAndPostsOnceAfterFiveSeconds()
	{
		Run("scene MainMenu", "wait 1", "click FacebookInvite", "click FacebookInvite");
		Assert.Equal(1, Printed("Facebook InviteFriends"));
		Assert.Equal(Color.gray.r, Get<Renderer>("FacebookInvite").material.color.r);
		Assert.True(Active("InviteText"));
		Run("wait 5");
		Assert.Equal(Color.white.r, Get<Renderer>("FacebookInvite").material.color.r);
		Assert.False(Active("InviteText"));
		Assert.Equal(1, Printed("Facebook PostMessage"));

		// A later invite is sent again, but no second message is posted.
		Run("click FacebookInvite", "wait 5");
		Assert.Equal(2, Printed("Facebook InviteFriends"));
		Assert.Equal(1, Printed("Facebook PostMessage"));
	}

	[Fact]
	public void TappingAColourTweensTheColourStripToItsSlot()
	{
		Run("scene MainMenu", "wait 1", "click ColorBlue", "wait 0.5");
		// Colour slots lie on multiples of 0.5: blue is three steps left and black is five.
		Assert.Equal(-1.5f, Obj("ColorStrip").transform.localPosition.x, 3);
		Run("click ColorBlack", "wait 0.5");
		Assert.Equal(-2.5f, Obj("ColorStrip").transform.localPosition.x, 3);
	}

	[Fact]
	public void LoadingSceneLoadsTheSceneItIsGiven()
	{
		// The scene to load is set on a static field before LoadingScene starts.
		LoadingScene.SceneToLoad = "FreeFlight";
		Run("scene LoadingScene", "wait 0.05");
		Assert.Equal("FreeFlight", Application.loadedLevelName);
	}
}
