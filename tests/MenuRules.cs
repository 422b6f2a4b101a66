/*
 * Checks the rules the menu behaviour rests on, again driving the game through Run commands and
 * reading PlayerPrefs, object state and printed lines. It covers how Fly picks a mission, which
 * missions purchases and owned aircraft open, and which product each aircraft buys. It also checks
 * the shape of the mission data and where strip buttons and drags leave the strips.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the menu jobs rest on: Fly, the back button, purchases, the mission data and the strips.</summary>
public class MenuRules : GameTest
{
	[Fact]
	public void FlyWithoutAChoiceTakesTheLastMission()
	{
		// With no mission chosen on the map, Fly reads LAST_MISSION, so mission 27 is flown with
		// the Boeing767.
		Run("pref LAST_MISSION 27", "scene MainMenu", "wait 1", "click Fly", "wait 1");
		Assert.Equal("FlightSim", Application.loadedLevelName);
		Assert.Equal(27, PlayerPrefs.GetInt("Mission"));
		Assert.Equal("Boeing767", Plane.name);
	}

	[Fact]
	public void ALockedMissionAsksForItsBlocksPackAndAPaidPackOpensOnlyThoseTen()
	{
		Run("scene MainMenu", "wait 1", "click MissionMap", "wait 1.5", "click AirportSDSK", "wait 0.5", "click MissionLabel3");
		Assert.Equal(25, BotaoMissionManager.missaoSelecionada);
		// Mission 25 is locked, so Fly asks billing for its pack instead of flying. Unpaid, the
		// scene stays MainMenu and nothing opens.
		Run("click Fly", "wait 1");
		Assert.Equal(1, Printed("Billing buyProductWithId " + MainMenuController.PURCHASE_MISSIONS_BOEING_767 + ": not paid"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("MissionComplete25"));

		// Once paid, the pack opens the block of ten holding mission 25, that is 20 to 29, by
		// storing 1. Missions 19 and 30 stay 0, and the menu returns to the map section instead of
		// flying.
		InAppBillingController.sharedInstance().payForTest = true;
		Run("click MissionMap", "wait 1.5", "click AirportSDSK", "wait 0.5", "click MissionLabel3", "click Fly", "wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("MissionComplete19"));
		Assert.All(Enumerable.Range(20, 10), i => Assert.Equal(1, PlayerPrefs.GetInt("MissionComplete" + i)));
		Assert.Equal(0, PlayerPrefs.GetInt("MissionComplete30"));
		Assert.Equal("MissionOpen", Get<Renderer>("MissionButton29").material.name);
		Assert.Equal(Obj("MissionMap").transform.position, Obj("SelectedOption").transform.position);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TheMapOpensTheFirstMissionOfEachOwnedAircraftsBlockOnly()
	{
		// OWNlj45 opens mission 40, the first of its block. Mission 0, already 2, is not lowered
		// to 1, and mission 10 stays locked.
		Run("pref OWNlj45 1", "pref MissionComplete0 2", "scene MainMenu", "wait 1", "click MissionMap", "wait 1.5");
		Assert.Equal(2, PlayerPrefs.GetInt("MissionComplete0"));
		Assert.Equal(1, PlayerPrefs.GetInt("MissionComplete40"));
		Assert.Equal(0, PlayerPrefs.GetInt("MissionComplete10"));
		Assert.Equal("MissionLocked", Get<Renderer>("MissionButton10").material.name);
	}

	[Fact]
	public void BackFromTheAircraftScreenGoesToTheRoot()
	{
		Run("scene MainMenu", "wait 1", "click Buy", "wait 1.5", "click BackButton", "wait 1.5");
		Assert.True(Active("Toolbar"));
		Assert.False(Active("AircraftInfo"));
		Assert.Equal(0, Printed("Application.Quit"));
	}

	[Theory]
	[InlineData("StripA340", "PURCHASE_AIRBUS_A380", "OWNa340")]
	[InlineData("StripBoeing767", "PURCHASE_BOEING_767", "OWNb767")]
	[InlineData("StripLearjet45", "PURCHASE_LEARJET_45", "OWNlj45")]
	public void EachAircraftIsBoughtWithItsOwnProduct(string button, string product, string owned)
	{
		InAppBillingController.sharedInstance().payForTest = true;
		Run("scene MainMenu", "wait 1", "click Buy", "wait 1.5", "click " + button, "wait 1.5", "click BuyButton");
		// The product id is read by reflection from the static field named by product, so the
		// check follows whatever value that field holds.
		string id = (string)typeof(AircraftPurchaseController).GetField(product).GetValue(null);
		Assert.Equal(1, Printed("Billing buyProductWithId " + id + ": paid"));
		Assert.Equal(1, PlayerPrefs.GetInt(owned));
		// A single key starting with OWN shows the purchase wrote no ownership but its own
		// plane's.
		Assert.Equal(1, PlayerPrefs.All.Count(kv => kv.Key.StartsWith("OWN")));
	}

	[Fact]
	public void TheCessnaIsAlwaysOwnedAndAsksNothing()
	{
		Run("scene MainMenu", "wait 1", "click Buy", "wait 1.5");
		Assert.False(Active("BuyInfo"));
		Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_AIRCRAFT"));
		// The buy panel is forced active to prove that even a click on it sends nothing to billing
		// for the Cessna.
		Obj("BuyInfo").SetActive(true);
		Run("click BuyButton");
		Assert.Equal(0, Printed("Billing"));
	}

	[Fact]
	public void TheMissionDataHoldsFiftyMissionsAtMostTenAnAirportWithUniqueLabels()
	{
		Run("scene MainMenu");
		MissionLoader loader = Get<MissionLoader>("MissionMapScreen");
		loader.loadMissions();
		// Mission indices must be exactly 0 to 49, each once, whatever order the loader lists them
		// in.
		Assert.Equal(Enumerable.Range(0, 50), loader.listOfMissions.Select(m => m.index).OrderBy(i => i));
		foreach (IGrouping<int, Mission> airport in loader.listOfMissions.GroupBy(m => m.airportIndex))
		{
			Assert.InRange(airport.Key, 0, 5);
			Assert.True(airport.Count() <= 10);
			// Short descriptions are unique within an airport, since the labels show them.
			Assert.Equal(airport.Count(), airport.Select(m => m.shortDescription).Distinct().Count());
		}
	}

	[Fact]
	public void TheSnapFindsTheNearestSlotWithAPositiveStep()
	{
		Run("scene MainMenu", "wait 1", "click Buy", "wait 1.5");
		ScrollbarController scrollbar = Get<ScrollbarController>("AircraftScrollbar");
		scrollbar.stepSize = 1.25f;
		// At 30 pixels per unit, -42 pixels is -1.4, which is 0.15 from -1.25 and 1.1 from -2.5.
		Run("drag AircraftStrip -42 0 0.5", "wait 0.5");
		Assert.Equal(-1.25f, Obj("AircraftStrip").transform.localPosition.x, 3);
	}

	[Theory]
	[InlineData("StripCessna172", -0f)]
	[InlineData("StripBoeing747", -1.25f)]
	[InlineData("StripA340", -2.5f)]
	[InlineData("StripLearjet45", -5f)]
	public void EachAircraftButtonTweensTheStripToItsSlot(string button, float x)
	{
		Run("scene MainMenu", "wait 1", "click Buy", "wait 1.5", "click " + button, "wait 0.5");
		Assert.Equal(x, Obj("AircraftStrip").transform.localPosition.x, 3);
	}

	[Theory]
	[InlineData("ColorWhite", 0f)]
	[InlineData("ColorRed", -0.5f)]
	[InlineData("ColorGray", -1f)]
	[InlineData("ColorGreen", -2f)]
	[InlineData("ColorOrange", -3f)]
	public void EachColourButtonTweensTheStripToItsSlot(string button, float x)
	{
		// Each case first moves the strip to red, so white at 0 is also reached by a tween and not
		// by the start position.
		Run("scene MainMenu", "wait 1", "click ColorRed", "wait 0.5", "click " + button, "wait 0.5");
		Assert.Equal(x, Obj("ColorStrip").transform.localPosition.x, 3);
	}
}
