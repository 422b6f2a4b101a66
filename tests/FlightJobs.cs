/*
 * Each xUnit fact loads a flight or menu scene through GameTest's helpers and drives it with Run's
 * text commands and timed waits. It then checks the plane's figures and pose, the active cameras
 * and objects, sounds, animations, saved PlayerPrefs and the lines the plug-ins print. Tests can
 * rely on unsaved progress, zero throttle and an empty print log because GameTest's constructor
 * resets them before each one. The scene objects are shared, so one test may load several scenes
 * in turn and read the latest.
 */
using UnityEngine;
using Xunit;

/// <summary>One test a job of the flight scenes (shared/JOBS.md 13 to 19).</summary>
public class FlightJobs : GameTest
{
	[Fact]
	public void MissionSetUpSpawnsItsPlaneOnTheRunwayWithItsFiguresCamerasAndBanner()
	{
		Fly(11);
		MoveAirplane plane = Plane;
		Assert.Equal("Boeing747", plane.name);
		Assert.Equal(GAME_CONFIG.AIRPORT_POS_SBRJ.x, plane.transform.position.x, 2);
		Assert.Equal(GAME_CONFIG.AIRPORT_POS_SBRJ.z, plane.transform.position.z, 2);
		Assert.Equal(GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBRJ, plane.transform.eulerAngles.y, 1);
		Assert.Equal(GAME_CONFIG.MASS_BOEING_747, plane.MASS);
		Assert.Equal(GAME_CONFIG.SPEED_TAKE_OFF_BOEING_747, plane.SPEED_TAKE_OFF);
		Assert.Equal(0f, plane.speed);
		Assert.Equal(0f, ACT_LEVER.throttle);
		Assert.True(plane.isLandedOnRunway);
		Assert.True(Active("SceneCamera"));
		Assert.False(Active("TowerCamera"));
		Transform camera = Obj("SceneCamera").transform;
		// Both vectors are unit length, so a dot product above 0.999 means the camera looks within
		// about 2.6 degrees of the plane.
		Assert.True(Vector3.Dot((plane.transform.position - camera.position).normalized, camera.forward) > 0.999f);
		// Printed counts every log line containing the text, so a second banner creation would
		// make this 2 and fail.
		Assert.Equal(1, Printed("AdMob createBanner READY_SCREEN"));
	}

	[Fact]
	public void TheLeverAndTheArrowsFlyThePlaneAndItsPartsFollow()
	{
		Fly(1);
		// Full throttle must read exactly 1 after the drag, and 2 seconds must bring the plane to
		// take-off speed.
		Run("drag Lever 0 90 0.3", "wait 2");
		Assert.Equal(1f, ACT_LEVER.throttle);
		Assert.True(Plane.speed >= Plane.SPEED_TAKE_OFF);
		// The knob's local height is expected at 0.5 × 3 = 1.5, checked to three decimals.
		Assert.Equal(0.5f * 3f, Obj("LeverKnob").transform.localPosition.y, 3);
		// The rotation is saved before the climb, so a propeller that never turned would leave its
		// z component unchanged and fail the check below.
		Quaternion propeller = Obj("Propeller").transform.localRotation;
		Run("hold DownArrow 1", "wait 3");
		Assert.True(Plane.transform.position.y > 20f);
		Assert.NotEqual(propeller.z, Obj("Propeller").transform.localRotation.z);

		Run("hold RightArrow 0.5", "wait 1");
		Assert.True(Plane.transform.eulerAngles.y > GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBGL + 1f);

		// Index 0 and 1 rely on the order GetComponents returns the plane's two sources.
		AudioSource[] sources = Plane.GetComponents<AudioSource>();
		Assert.True(sources[0].pitch > 0.5f);
		Assert.Equal(1f, sources[0].volume, 3);
		Assert.True(sources[1].volume > 0.5f);
		Assert.True(Get<AudioSource>("EngineIdle").isPlaying);
		Assert.Equal(1f, Get<Camera>("SceneCamera").near);
		Assert.True(Active("Airport_SBGL"));
		Assert.False(Active("Airport_SDSK"));
		Assert.False(Active("Clouds"));

		// Each click toggles the gear: an animation speed of 1 plays "Gear" forward and -1 plays
		// it back.
		Run("click GearButton");
		Assert.True(ACT_GEAR.GEAR_UP);
		Assert.Equal(1f, Get<Animation>("LandingGear")["Gear"].speed);
		Run("click GearButton");
		Assert.False(ACT_GEAR.GEAR_UP);
		Assert.Equal(-1f, Get<Animation>("LandingGear")["Gear"].speed);
	}

	[Fact]
	public void ClimbingOverTheMissionsHeightCompletesItAndSavesProgressAfterTheFinale()
	{
		Fly(1);
		Run("drag Lever 0 90 0.3", "wait 1", "hold DownArrow 1", "wait 6");
		Assert.True(Plane.transform.position.y > 65.85f);
		Run("wait 5.5");
		Assert.True(Get<AudioSource>("SoundMissionComplete").isPlaying);
		Assert.False(Active("Lever"));
		// The finale is already playing but nothing is saved yet; only 16 seconds later is mission
		// 1 stored as 2 and mission 2 unlocked as 1.
		Assert.Equal(0, PlayerPrefs.GetInt("MissionComplete1"));
		Run("wait 16");
		Assert.Equal(2, PlayerPrefs.GetInt("MissionComplete1"));
		Assert.Equal(1, PlayerPrefs.GetInt("MissionComplete2"));
		Run("wait 2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Active("MissionMapScreen"));
	}

	[Fact]
	public void HittingABuildingExplodesThePlaneAndReturnsToTheMenuUnsaved()
	{
		Fly(3);
		Run("drag Lever 0 90 0.3");
		MoveAirplane plane = Plane;
		// WaitFor polls in 0.017 s frames for up to 30 s, about 1800 frames, and fails if the
		// crash never comes.
		WaitFor(() => plane.gameover, 30);
		Run("wait 0.05");
		Assert.Equal("WRONG_COLISION", plane.tagCollided);
		Assert.True(plane.gameover);
		Assert.Equal(0f, plane.speed);
		Assert.True(Active("Explosion"));
		Assert.True(Active("TowerCamera"));
		Assert.False(Active("SceneCamera"));
		Assert.False(Active("Lever"));
		Run("wait 3.5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// The crash must leave mission 3's progress at 0 even after the menu loads.
		Assert.Equal(0, PlayerPrefs.GetInt("MissionComplete3"));
	}

	[Fact]
	public void TheMenuButtonGoesBackToTheMainMenu()
	{
		Fly(0);
		Run("click MenuButton", "wait 0.1");
		// The menu button is expected to pass once through LoadingScene before MainMenu is the
		// loaded level.
		Assert.Equal(1, Printed("LoadLevel LoadingScene"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void FreeFlightFliesAirplaneWithAileronsOrFlyScriptMouse()
	{
		// With no FreeFlightModel stored, since the constructor deleted all prefs, Player carries
		// an Airplane; with the pref set to 1 it carries a FlyScriptMouse.
		Run("scene FreeFlight", "drag Lever 0 90 0.3", "wait 1");
		Airplane airplane = Get<Airplane>("Player");
		Assert.NotNull(airplane);
		Assert.Equal(GAME_CONFIG.MASS_CESSNA_172, airplane.rigidbody.mass);
		Assert.True(Airplane.trust > 0f);

		Run("pref FreeFlightModel 1", "scene FreeFlight", "drag Lever 0 90 0.3", "wait 3");
		FlyScriptMouse jet = Get<FlyScriptMouse>("Player");
		Assert.True(jet.speed > 100f);
		Run("hold DownArrow 1", "wait 1");
		Assert.True(jet.transform.position.y > 10f);
	}

	[Fact]
	public void SmallPartsSpinPlayAndPaint()
	{
		Run("scene MainMenu", "wait 1");
		Quaternion globe = Obj("Globe").transform.rotation;
		Run("wait 1");
		Assert.NotEqual(globe.y, Obj("Globe").transform.rotation.y);
		Run("click Buy", "wait 1", "send TransitionFX PlaySound");
		Assert.True(Get<AudioSource>("TransitionFX").isPlaying);

		Fly(10);
		// Mission 10 shows the 747 with its first paint scheme.
		Assert.Equal("Boeing747Scheme0", Get<Renderer>("Boeing747").material.mainTexture.name);
		Fly(30);
		Get<A340Color>("A340").testColor = 1;
		// The A340's colour is read one frame after testColor is set, while the 767's is read
		// straight after changeColor.
		Run("wait 0.05");
		Assert.Equal(0.9f, Get<Renderer>("A340").material.color.r, 3);
		Fly(20);
		Get<Boeing767Color>("Boeing767").changeColor(5);
		Assert.Equal(0.2f, Get<Renderer>("Boeing767").material.color.r, 3);
	}
}
