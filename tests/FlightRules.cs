/*
 * These xUnit tests check the rules the flight jobs depend on: mission completion, sight order,
 * save timing, plane figures, speed limits and stick input. They drive scenes through GameTest's
 * Run commands. They also reach in directly: PlaceAt moves the plane, GAME_CONFIG.init is called
 * by hand, and reflection calls FlyScriptMouse's private methods and fields. Timing rules are
 * bracketed by a wait just short of the expected moment and one just past it, so a change of a
 * fraction of a second fails a test.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The rules the flight jobs rest on: mission goals and waits, GAME_CONFIG.init, the planes and the stick.</summary>
public class FlightRules : GameTest
{
	/// <summary>Puts the plane somewhere, as flying there would, and runs one frame.</summary>
	static void PlaceAt(Vector3 position)
	{
		Plane.transform.position = position;
		// One frame of 0.017 s, about 1/60 s, lets the mission checks see the new position before
		// the test asserts.
		Run("wait 0.017");
	}

	static bool FinalePlays()
	{
		// A playing mission-complete sound serves as the test's sign that a mission has been
		// completed.
		return Get<AudioSource>("SoundMissionComplete").isPlaying;
	}

	[Fact]
	public void LandingCompletesOnlyOnTheTargetRunwayOnceStopped()
	{
		// Mission 2 starts at rest on SBJR's runway but lands at SBRJ.
		Fly(2);
		Assert.True(Plane.isLandedOnRunway);
		Assert.Equal(0f, Plane.speed);
		// Six seconds at rest on the start runway must not complete the mission, because only the
		// target runway counts.
		Run("wait 6");
		Assert.False(FinalePlays());

		// Mission 0 glides down to SBGL from the west.
		Fly(0);
		Run("hold UpArrow 0.5", "wait 29");
		Assert.Equal("Runway_SBGL", Plane.tagCollided);
		Assert.True(Plane.isLandedOnRunway);
		Assert.True(Plane.speed > 0f);
		// Rolling on the target runway is not enough: the finale appears only after the lever is
		// pulled back, the plane stops within 6 s and 5 more seconds pass.
		Run("wait 5");
		Assert.False(FinalePlays());
		Run("drag Lever 0 -90 0.3", "wait 6");
		Assert.Equal(0f, Plane.speed);
		Run("wait 5");
		Assert.True(FinalePlays());
	}

	[Fact]
	public void SightsCountOnlyInTheirOrderThenTheLanding()
	{
		Fly(5);
		Vector3 high = new Vector3(0, 300, 0);
		// Maracanã visited first is out of order, so the target stays at Cristo; Cristo then moves
		// it to Maracanã, and Maracanã to SBRJ.
		PlaceAt(GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION + high);
		Assert.Equal(GAME_CONFIG.SIGHTSEEING_CRISTO_REDENDOR_POSITION, MISSION_MANAGER.posicaoFinal);
		PlaceAt(GAME_CONFIG.SIGHTSEEING_CRISTO_REDENDOR_POSITION + high);
		Assert.Equal(GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION, MISSION_MANAGER.posicaoFinal);
		PlaceAt(GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION + high);
		Assert.Equal(GAME_CONFIG.AIRPORT_POS_SBRJ, MISSION_MANAGER.posicaoFinal);
		// Passing every sight alone never plays the finale; the landing is still needed.
		Run("wait 6");
		Assert.False(FinalePlays());
	}

	[Fact]
	public void TheBridgeEndsMission14AfterTheFiveAndSixteenSecondWaits()
	{
		Fly(14);
		PlaceAt(GAME_CONFIG.SIGHTSEEING_RIO_NITEROI_POSITION + new Vector3(0, 300, 0));
		// After PlaceAt's 0.017 s frame, the finale is absent at 4.917 s and present at 5.117 s,
		// bracketing the five-second wait.
		Run("wait 4.9");
		Assert.False(FinalePlays());
		Run("wait 0.2");
		Assert.True(FinalePlays());
		Assert.True(Get<Animation>("MissionManager").isPlaying);
		// The save lands between 15.8 and 16.1 seconds after the finale starts, bracketing the
		// sixteen-second wait.
		Run("wait 15.8");
		Assert.Equal(0, PlayerPrefs.GetInt("MissionComplete14"));
		Run("wait 0.3");
		Assert.Equal(2, PlayerPrefs.GetInt("MissionComplete14"));
		Assert.Equal(1, PlayerPrefs.GetInt("MissionComplete15"));
	}

	[Fact]
	public void TheLastMissionOfABlockOpensNothingInTheNext()
	{
		Fly(9);
		PlaceAt(GAME_CONFIG.AIRPORT_POS_SBRJ + new Vector3(0, 1, 0));
		Run("wait 1");
		Assert.Equal("Runway_SBRJ", Plane.tagCollided);
		Run("wait 22");
		Assert.Equal(2, PlayerPrefs.GetInt("MissionComplete9"));
		// Mission 9 is saved as complete (2), but mission 10 stays 0 instead of being unlocked.
		Assert.Equal(0, PlayerPrefs.GetInt("MissionComplete10"));
	}

	[Fact]
	public void FallingIntoTheSeaCrashesAndLeavesThreeSecondsLater()
	{
		Fly(0);
		Run("hold UpArrow 2");
		WaitFor(() => Plane.gameover, 10);
		Assert.True(Plane.transform.position.y < 0.1f);
		Assert.True(Active("Explosion"));
		// At 2.9 s the crash still shows FlightSim, and by 3.3 s MainMenu has loaded, bracketing
		// the three-second delay.
		Run("wait 2.9");
		Assert.Equal("FlightSim", Application.loadedLevelName);
		Run("wait 0.4");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("MissionComplete1"));
	}

	[Theory]
	[InlineData(0, 1100f, 74f, 232f, 200f, 1f)]
	[InlineData(1, 350000f, 250f, 988f, 300f, 4f)]
	[InlineData(2, 179000f, 200f, 913f, 350f, 2f)]
	[InlineData(3, 368000f, 280f, 915f, 400f, 4f)]
	[InlineData(4, 9700f, 264f, 850f, 400f, 2f)]
	public void InitTakesEachPlanesFiguresAndSpawnsNothingWhenAPlayerExists(int plane, float mass, float takeOff, float max, float thrust, float engines)
	{
		Run("scene FreeFlight");
		// FreeFlight already has a Player, so Assert.Single below checks that init creates no
		// second one while storing the plane index in playerPlane.
		Get<GAME_CONFIG>("GameConfig").init(plane, 0, Vector3.zero, 0);
		Assert.Equal(mass, GAME_CONFIG.MASS);
		Assert.Equal(takeOff, GAME_CONFIG.SPEED_TAKE_OFF);
		Assert.Equal(max, GAME_CONFIG.SPEED_MAX);
		Assert.Equal(thrust, GAME_CONFIG.TRUST_ENGINE);
		Assert.Equal(engines, GAME_CONFIG.NUMBER_OF_ENGINES);
		Assert.Equal(plane, PlayerPrefs.GetInt("playerPlane"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
	}

	[Fact]
	public void AZeroStartTakesTheAirportsRunwayAndHeadingAndAnAirStartItsOwn()
	{
		Fly(7);
		Assert.Equal(GAME_CONFIG.AIRPORT_POS_SBGL.x, Plane.transform.position.x, 2);
		Assert.Equal(GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBGL, Plane.transform.eulerAngles.y, 1);

		Fly(0);
		// Mission 0 starts in the air with its own heading of 121, a height of 130.1 and throttle
		// at 0.7.
		Assert.Equal(121f, Plane.transform.eulerAngles.y, 1);
		Assert.Equal(130.1f, Plane.transform.position.y, 1);
		Assert.Equal(0.7f, ACT_LEVER.throttle);
	}

	[Fact]
	public void BelowTakeOffSpeedTheNoseLiftsNothing()
	{
		// A Cessna at 8% of its thrust stays under 74 km/h.
		Fly(7);
		// A short downward lever drag gives low thrust, and DownArrow, which climbs in the other
		// tests, is held 2 s; the plane must stay on the runway between 40 and take-off speed.
		Run("drag Lever 0 -76 0.1", "hold DownArrow 2", "wait 3");
		Assert.True(Plane.speed > 40f && Plane.speed < Plane.SPEED_TAKE_OFF, "speed " + Plane.speed);
		Assert.True(Plane.isLandedOnRunway);
		Assert.True(Plane.transform.position.y < GAME_CONFIG.AIRPORT_POS_SBGL.y + 0.5f);
	}

	[Fact]
	public void A747AtFullThrottleLeavesTheRunwayAndClimbsPast3000Feet()
	{
		Fly(11);
		// Twenty-one seconds at full throttle must bring the 747 to take-off speed before the nose
		// is raised.
		Run("drag Lever 0 90 0.3", "wait 21");
		Assert.True(Plane.speed >= Plane.SPEED_TAKE_OFF);
		Run("hold DownArrow 1", "wait 10");
		Assert.True(Plane.transform.position.y > 131.71f);
	}

	[Fact]
	public void SpeedNeverPassesTheMaximum()
	{
		// Mission 0 starts at five times the take-off speed.
		Run("pref Mission 0", "scene FlightSim", "wait 0.034");
		Assert.InRange(Plane.speed, 220f, GAME_CONFIG.SPEED_MAX_CESSNA_172);
		Run("drag Lever 0 90 0.1", "wait 2");
		Assert.True(Plane.speed <= GAME_CONFIG.SPEED_MAX_CESSNA_172);
	}

	[Fact]
	public void GameoverStopsThePlaneAndItsInput()
	{
		Fly(0);
		MoveAirplane plane = Plane;
		// With gameover set directly, the lever and arrows must change nothing: throttle keeps
		// mission 0's 0.7, speed stays 0 and the position is frozen.
		plane.gameover = true;
		Run("wait 0.1");
		Vector3 stopped = plane.transform.position;
		Run("drag Lever 0 90 0.1", "hold DownArrow 1");
		Assert.Equal(0.7f, plane.percentTrote);
		Assert.Equal(0f, plane.speed);
		Assert.Equal(stopped, plane.transform.position);
	}

	[Fact]
	public void TheArrowsStepClampAndReturnTheStick()
	{
		Fly(7);
		// One frame of UpArrow gives a stick of -0.05 on X. Half a second of DownArrow clamps it
		// at 1. Releasing DownArrow for one frame steps it back to 0.95, while RightArrow adds
		// 0.075 on Z.
		Run("hold UpArrow 0.017");
		Assert.Equal(-0.05f, AirplaneControls.torqueX, 4);
		Run("hold DownArrow 0.5");
		Assert.Equal(1f, AirplaneControls.torqueX, 4);
		Run("hold RightArrow 0.017");
		Assert.Equal(0.95f, AirplaneControls.torqueX, 4);
		Assert.Equal(0.075f, AirplaneControls.torqueZ, 4);
		Run("hold LeftArrow 0.5");
		Assert.Equal(-1f, AirplaneControls.torqueZ, 4);
		// After a frame with no arrow held, both axes read exactly 0.
		Run("wait 0.017");
		Assert.Equal(0f, AirplaneControls.torqueX);
		Assert.Equal(0f, AirplaneControls.torqueZ);

		// On Android the tilt (0.6, 0, -0.8) is expected to give X = -0.8 + 0.65 = -0.15 and Z =
		// 0.6.
		Run("platform Android", "tilt 0.6 0 -0.8", "wait 0.017");
		Assert.Equal(-0.8f + 0.65f, AirplaneControls.torqueX, 4);
		Assert.Equal(0.6f, AirplaneControls.torqueZ, 4);
	}

	[Fact]
	public void AirplanesLiftAtTakeOffSpeedEqualsItsWeight()
	{
		Run("scene FreeFlight", "wait 0.1");
		Airplane airplane = Get<Airplane>("Player");
		airplane.speed = GAME_CONFIG.SPEED_TAKE_OFF_CESSNA_172;
		Run("wait 0.017");
		// Lift equals weight at take-off speed, so a mass of 1100 would give 1100 × 9.81 = 10791,
		// checked to zero decimals.
		Assert.Equal(GAME_CONFIG.MASS_CESSNA_172 * 9.81f, Airplane.L, 0);
	}

	static int Call(string method, params object[] args)
	{
		FlyScriptMouse jet = Get<FlyScriptMouse>("Player");
		// This invokes a private instance method by name on the Player's FlyScriptMouse and
		// unboxes its result as an int, so the method must return int.
		return (int)typeof(FlyScriptMouse).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(jet, args);
	}

	[Fact]
	public void FlyScriptMousesDensityLiftAndDragFollowTheirFormulas()
	{
		Run("pref FreeFlightModel 1", "scene FreeFlight");
		Assert.Equal(1224, Call("GetDensity", 0));
		// The density falls from 1224 at height 0 to 1111 at 1000, a drop of 113 that the scale
		// factors below use.
		Assert.Equal(1111, Call("GetDensity", 1000));
		Assert.Equal(39919, Call("GetLift", 100f, 0f, 1224));
		// An angle of 2 multiplies the base lift of 39918.57 by 1 + 0.77711 × 2 = 2.55422.
		Assert.Equal(Mathf.RoundToInt(39918.57f * (1f + 0.77711f * 2f)), Call("GetLift", 100f, 2f, 1224));
		// At density 1111 lift is scaled by 1 − 113 × 0.0816 / 100 ≈ 0.9078.
		Assert.Equal(Mathf.RoundToInt(39918.57f * (1f - 113 * 0.0816f / 100f)), Call("GetLift", 100f, 0f, 1111));
		Assert.Equal(14925, Call("GetDrag", 100f, 0f, 1224));
		Assert.Equal(26, Call("GetDrag", 5f, 0f, 1224));
		// Drag at density 1111 is scaled by 1 − 113 × 0.0669 / 100 ≈ 0.9244.
		Assert.Equal(Mathf.RoundToInt(14925f * (1f - 113 * 0.0669f / 100f)), Call("GetDrag", 100f, 0f, 1111));

		// A negative throttle stops the thrust, as BasicPlane's contract says.
		FlyScriptMouse jet = Get<FlyScriptMouse>("Player");
		jet.setPotencia(-0.5f);
		// The boxed field value is compared with the int 0, so it passes only if the private
		// throttle holds an int 0.
		Assert.Equal(0, typeof(FlyScriptMouse).GetField("throttle", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(jet));
	}
}
