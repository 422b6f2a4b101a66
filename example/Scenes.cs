/*
 * Builds each scene as an object graph in code and registers one builder per scene name with
 * Engine, so loading a name runs its builder. Small helpers create named objects at local
 * positions, attach components, colliders, materials, text and placeholder sounds. The builders
 * then wire the components together through their public fields. MainMenu links the toolbar, the
 * two scrolling strips, the rotation area, five model cameras, the purchase and selection
 * controllers and the mission map under MainMenuController. FlightSim builds the mission manager,
 * plane prefabs, airports, cameras and a HUD moved far below the world. FreeFlight builds a single
 * player whose flight model a pref chooses.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's scenes, built in code as the scenes would hold them: components with their inspector values,
/// prefabs, colliders for what is tapped or touched, and blank placeholders for art and sound. The HUD
/// camera, named CameraHUD, looks along +z; 60 pixels of the 800x600 screen make one unit.
/// </summary>
public static class Scenes
{
	public static void RegisterAll()
	{
		Engine.RegisterScene("MainMenu", MainMenu);
		// LoadingScene needs only one object; its component reads the static SceneToLoad when it
		// starts.
		Engine.RegisterScene("LoadingScene", () => Add<LoadingScene>(Obj("LoadingScene", null, 0, 0, 0)));
		Engine.RegisterScene("FlightSim", FlightSim);
		Engine.RegisterScene("FreeFlight", FreeFlight);
	}

	static GameObject Obj(string name, Transform parent, float x, float y, float z)
	{
		GameObject o = new GameObject(name);
		// The parent is set before localPosition, so x, y, z are relative to the parent; with a
		// null parent they are world coordinates.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static T Add<T>(GameObject o) where T : Component { return o.AddComponent<T>(); }

	static BoxCollider Box(GameObject o, float x, float y, float z)
	{
		BoxCollider b = Add<BoxCollider>(o);
		// Only the size is set, and the centre stays at the origin; callers that need an offset
		// set center on the returned collider.
		b.size = new Vector3(x, y, z);
		return b;
	}

	/// <summary>
	/// Each call makes a new material. Objects share a material only where the same instance is
	/// passed, as with the mission materials or the Fader.
	/// </summary>
	static Material Mat(string name, Color color) { return new Material { name = name, color = color }; }

	static Renderer Paint(GameObject o, Material material)
	{
		Renderer r = Add<Renderer>(o);
		r.material = material;
		return r;
	}

	/// <summary>A tappable button with its own material.</summary>
	static Transform Button(string name, Transform parent, float x, float y, float width, float height)
	{
		GameObject o = Obj(name, parent, x, y, 0);
		// Buttons sit at z 0 with a 0.1 deep box, in front of the HUD camera at z -10, so its rays
		// along +z reach them.
		Box(o, width, height, 0.1f);
		Paint(o, Mat(name, Color.white));
		return o.transform;
	}

	static TextMesh Text(string name, Transform parent, float x, float y, string text)
	{
		TextMesh t = Add<TextMesh>(Obj(name, parent, x, y, 0));
		t.text = text;
		return t;
	}

	/// <summary>A silent placeholder that plays for the clip's length.</summary>
	static AudioSource Sound(GameObject o, float length)
	{
		AudioSource s = Add<AudioSource>(o);
		// The clip is named after its object, and its length is how long it counts as playing.
		s.clip = new AudioClip { name = o.name, length = length };
		return s;
	}

	static Camera HudCamera(Transform parent)
	{
		// The camera sits 10 units behind its parent on z, so anything the parent holds at z 0
		// lies in front of it.
		return Add<Camera>(Obj("CameraHUD", parent, 0, 0, -10));
	}

	/// <summary>
	/// NAMEScrollbar with its ScrollbarController and the strip NAMEStrip, whose slots lie stepSize apart from
	/// 0 to stepSize*steps, one more slot than steps; the strip is dragged by a band below its buttons.
	/// </summary>
	static ScrollbarController Strip(string name, float x, float y, Camera hud, float stepSize, int steps, float below)
	{
		ScrollbarController scrollbar = Add<ScrollbarController>(Obj(name + "Scrollbar", null, x, y, 0));
		GameObject strip = Obj(name + "Strip", scrollbar.transform, 0, 0, 0);
		// For the aircraft strip, stepSize -1.25 with 4 steps gives length 5 and minValueX -5, so
		// the strip's x runs from -5 to 0. For the colour strip, -0.5 with 6 steps gives 3.
		float length = -stepSize * steps;
		// The drag band is one box on the strip itself, 1 unit longer than the slot span and
		// centred halfway along it, then shifted down by below. For aircraft the box is 6 wide,
		// centred at x 2.5, y -0.6.
		Box(strip, length + 1f, 0.3f, 0.1f).center = new Vector3(length / 2f, -below, 0);
		scrollbar.cameraHUD = hud;
		scrollbar.toolbar = strip.transform;
		scrollbar.stepSize = stepSize;
		scrollbar.minValueX = stepSize * steps;
		scrollbar.maxValueX = 0f;
		return scrollbar;
	}

	static void MainMenu()
	{
		Camera hud = HudCamera(null);
		// The fader starts as fully transparent black. The same instance goes to the Fader
		// renderer, aircraftSelection and the menu controller, so a colour change made through any
		// of them shows on the Fader.
		Material fader = Mat("Fader", new Color(0, 0, 0, 0));
		Paint(Obj("Fader", null, 0, 0, -5), fader);
		// Engine.Prefab takes a factory, so each TransitionFX made from it builds a fresh object
		// with a 1 second clip.
		GameObject transitionFX = Engine.Prefab(() => { GameObject o = new GameObject("TransitionFX"); Add<SoundPlayer>(o).audio.clip = new AudioClip { length = 1f }; return o; });
		// The SelectedOption marker starts 0.6 below the Aircraft button, which sits at x -4 on
		// the toolbar at y -4.
		Transform selectedOption = Obj("SelectedOption", null, -4, -4.6f, 0).transform;

		GameObject toolbar = Obj("Toolbar", null, 0, -4, 0);
		ToolbarController toolbarController = Add<ToolbarController>(toolbar);
		toolbarController.cameraHUD = hud;
		toolbarController.selectedOption = selectedOption;
		// Toolbar buttons are 2 units (120 pixels) apart and 1.5 wide, leaving 0.5 gaps, at x -4
		// to 4.
		toolbarController.buttonAircraft = Button("Aircraft", toolbar.transform, -4, 0, 1.5f, 0.8f);
		toolbarController.buttonMissionMap = Button("MissionMap", toolbar.transform, -2, 0, 1.5f, 0.8f);
		toolbarController.buttonFacebook = Button("FacebookInvite", toolbar.transform, 0, 0, 1.5f, 0.8f);
		toolbarController.buttonFly = Button("Fly", toolbar.transform, 2, 0, 1.5f, 0.8f);
		toolbarController.buttonBuy = Button("Buy", toolbar.transform, 4, 0, 1.5f, 0.8f);
		// The invite component sits on the Facebook button itself, and botao points back to that
		// same object.
		ACT_Facebook_inviteFriends invite = Add<ACT_Facebook_inviteFriends>(toolbarController.buttonFacebook.gameObject);
		invite.cameraHUD = hud;
		invite.botao = invite.gameObject;
		invite.text = Text("InviteText", invite.transform, 0, 0.6f, "INVITE SENT").gameObject;

		// The aircraft screen: name, price, four stats bars and the buy panel.
		GameObject aircraftInfo = Obj("AircraftInfo", null, -5, 2, 0);
		TextMesh labelName = Text("AircraftName", aircraftInfo.transform, 0, 1, "");
		TextMesh labelPrice = Text("AircraftPrice", aircraftInfo.transform, 0, 0.5f, "");
		string[] barNames = { "BarEngine", "BarWeight", "BarWingArea", "BarCruiseSpeed" };
		ProgressBarController[] bars = new ProgressBarController[4];
		for (int i = 0; i < 4; i++)
		{
			// The bars stack 0.5 apart from y -0.2, at -0.2, -0.7, -1.2 and -1.7 under the info
			// panel.
			bars[i] = Add<ProgressBarController>(Obj(barNames[i], aircraftInfo.transform, 0, -0.2f - 0.5f * i, 0));
			bars[i].bar = Obj(barNames[i] + "Fill", bars[i].transform, 0, 0, 0).transform;
			bars[i].length = 2f;
		}
		GameObject buyInfo = Obj("BuyInfo", aircraftInfo.transform, 0, -2.5f, 0);
		Transform buyButton = Button("BuyButton", buyInfo.transform, 0, 0, 1.5f, 0.6f);
		// Deactivating the panel also hides its labels, bars and buy panel until something turns
		// it on.
		aircraftInfo.SetActive(false);

		// The aircraft strip: slots 1.25 apart, the strip moving left from 0 to -5.
		ScrollbarController scrollbar = Strip("Aircraft", 0, -2.5f, hud, -1.25f, 4, 0.6f);
		Transform aircraftStrip = scrollbar.toolbar;
		ToolbarAircraftController toolbarAircraft = Add<ToolbarAircraftController>(aircraftStrip.gameObject);
		toolbarAircraft.soundTransitionFX = transitionFX;
		// The buttons are children of the strip, so they move with it. Slot i lies at x 1.25·i,
		// and five buttons fill the four steps' five slots.
		toolbarAircraft.buttonCessna172 = Button("StripCessna172", aircraftStrip, 0, 0, 1f, 0.6f);
		toolbarAircraft.buttonBoeing747 = Button("StripBoeing747", aircraftStrip, 1.25f, 0, 1f, 0.6f);
		toolbarAircraft.buttonA340 = Button("StripA340", aircraftStrip, 2.5f, 0, 1f, 0.6f);
		toolbarAircraft.buttonBoeing767 = Button("StripBoeing767", aircraftStrip, 3.75f, 0, 1f, 0.6f);
		toolbarAircraft.buttonLearjet45 = Button("StripLearjet45", aircraftStrip, 5f, 0, 1f, 0.6f);
		scrollbar.gameObject.SetActive(false);

		// The colour strip: slots 0.5 apart, from 0 to -3.
		ScrollbarController scrollbarColor = Strip("Color", 1, 4.3f, hud, -0.5f, 6, 0.4f);
		Transform colorStrip = scrollbarColor.toolbar;
		ToolbarColorController toolbarColor = Add<ToolbarColorController>(colorStrip.gameObject);
		// Seven colour buttons, 0.5 apart from 0 to 3, fill the six steps' seven slots.
		toolbarColor.buttonWhire = Button("ColorWhite", colorStrip, 0, 0, 0.4f, 0.4f);
		toolbarColor.buttonRed = Button("ColorRed", colorStrip, 0.5f, 0, 0.4f, 0.4f);
		toolbarColor.buttonGray = Button("ColorGray", colorStrip, 1f, 0, 0.4f, 0.4f);
		toolbarColor.buttonBlue = Button("ColorBlue", colorStrip, 1.5f, 0, 0.4f, 0.4f);
		toolbarColor.buttonGreen = Button("ColorGreen", colorStrip, 2f, 0, 0.4f, 0.4f);
		toolbarColor.buttonBlack = Button("ColorBlack", colorStrip, 2.5f, 0, 0.4f, 0.4f);
		toolbarColor.buttonOrange = Button("ColorOrange", colorStrip, 3f, 0, 0.4f, 0.4f);

		// Behind the rest: the area that turns the model.
		GameObject rotationArea = Obj("RotationArea", null, 0, 0, 5);
		// The 13.4 by 10 box covers the whole 800x600 screen. At z 5 it lies behind the buttons at
		// z 0, so where they overlap, a ray from the HUD camera hits the button first.
		Box(rotationArea, 13.4f, 10f, 0.1f);
		ManualRotation manualRotation = Add<ManualRotation>(rotationArea);
		manualRotation.cameraHUD = hud;
		manualRotation.activeAxis = new Vector2(1, 1);
		manualRotation.rotationSpeed = 10f;
		manualRotation.maxRotationSpeed = 30f;
		manualRotation.decelerationSpeed = 1f;

		// Each model is its camera's pivot, away from the HUD.
		GameObject[] models = new GameObject[5];
		AircraftCamera[] cameras = new AircraftCamera[5];
		string[] modelNames = { "Cessna172", "Boeing747", "A340", "Boeing767", "Learjet45" };
		for (int i = 0; i < 5; i++)
		{
			// Models sit at x 100 to 300 and y 100, far from the HUD camera's view at the origin.
			// Each one starts inactive.
			models[i] = Obj(modelNames[i], null, 100 + 50 * i, 100, 0);
			Paint(models[i], Mat(modelNames[i], Color.white));
			// Each camera is a child of its model, 2 up and 10 back, and uses the model as its
			// pivot.
			cameras[i] = Add<AircraftCamera>(Obj("Camera" + modelNames[i], models[i].transform, 0, 2, -10));
			Add<Camera>(cameras[i].gameObject);
			cameras[i].pivot = models[i].transform;
			cameras[i].minY = 0.5f;
			cameras[i].maxY = 5f;
			models[i].SetActive(false);
		}

		GameObject aircraftPurchase = Obj("AircraftPurchase", null, 0, 0, 0);
		AircraftPurchaseController purchase = Add<AircraftPurchaseController>(aircraftPurchase);
		purchase.cameraHUD = hud;
		purchase.buyInfo = buyInfo;
		purchase.buttonBuyAircraft = buyButton;
		purchase.labelAircraftPrice = labelPrice;

		GameObject aircraftSelectionObject = Obj("AircraftSelection", null, 0, 0, 0);
		AircraftSelection aircraftSelection = Add<AircraftSelection>(aircraftSelectionObject);
		aircraftSelection.labelAircraftName = labelName;
		aircraftSelection.c172 = models[0];
		aircraftSelection.b747 = models[1];
		aircraftSelection.a340 = models[2];
		aircraftSelection.b767 = models[3];
		aircraftSelection.lj45 = models[4];
		aircraftSelection.cameraC172 = cameras[0];
		aircraftSelection.cameraB747 = cameras[1];
		aircraftSelection.cameraA340 = cameras[2];
		aircraftSelection.cameraB767 = cameras[3];
		aircraftSelection.cameraLJ45 = cameras[4];
		aircraftSelection.progressBarEngine = bars[0];
		aircraftSelection.progressBarWeight = bars[1];
		aircraftSelection.progressBarWingArea = bars[2];
		aircraftSelection.progressBarCruiseSpeed = bars[3];
		aircraftSelection.scrollbarController = scrollbar;
		aircraftSelection.faidder = fader;
		aircraftSelection.manualRotation = manualRotation;
		toolbarAircraft.aircraftSelection = aircraftSelection;

		GameObject missionMap = MissionMap(hud);

		GameObject menu = Obj("MainMenuController", null, 0, 0, 0);
		MainMenuController controller = Add<MainMenuController>(menu);
		controller.aircraftSelection = aircraftSelection;
		controller.missionMap = missionMap;
		controller.toolbarController = toolbarController;
		controller.aircraftInfo = aircraftInfo;
		controller.scrollbar = scrollbar;
		controller.scrollbarColor = scrollbarColor;
		controller.soundTransitionFX = transitionFX;
		controller.faidder = fader;
		controller.manualRotationArea = rotationArea;
		controller.selectedOption = selectedOption;

		GameObject back = Obj("BackButton", null, -6, 4.5f, 0);
		Box(back, 0.8f, 0.8f, 0.1f);
		Add<BackButton>(back).cameraHUD = hud;
		DeviceBackButton deviceBack = Add<DeviceBackButton>(Obj("DeviceBackButton", null, 0, 0, 0));
		// The custom action names the method backButtonClicked to call on the MainMenuController
		// object.
		deviceBack.action = DeviceBackButton.Action.custom;
		deviceBack.targetObject = menu;
		deviceBack.functionTarget = "backButtonClicked";

		Add<Rotate>(Obj("Globe", null, 0, 50, 50));
	}

	/// <summary>Six airport buttons, ten mission labels with their checks, the description and a button per mission.</summary>
	static GameObject MissionMap(Camera hud)
	{
		GameObject map = Obj("MissionMapScreen", null, 0, 0, 0);
		Add<MissionMapManager>(map);
		MissionLoader loader = Add<MissionLoader>(map);
		// Missions.json is read from the application's base directory when the scene is built, and
		// a missing file throws here.
		loader.strJSON = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Missions.json")));
		MissionMapController controller = Add<MissionMapController>(map);
		controller.cameraHUD = hud;
		controller.missionLoader = loader;
		// The map image lies at z 8, behind the labels and buttons at z 0.
		controller.missionMap = Obj("MapImage", map.transform, 0, 0, 8).transform;
		controller.missionInfo = Obj("MissionInfo", map.transform, 0, 0, 0).transform;
		controller.listOfAirportButtons = new Transform[6];
		for (int i = 0; i < 6; i++)
		{
			// Airport buttons are 1.8 apart from x -4.5 to 4.5. A 0.05 box scaled by 16 spans 0.8
			// units, which is 48 pixels.
			controller.listOfAirportButtons[i] = Button("Airport" + AirportCodes[i], map.transform, -4.5f + 1.8f * i, 2.8f, 0.05f, 0.05f);
			controller.listOfAirportButtons[i].localScale = new Vector3(16, 16, 16);
		}
		controller.selectedMaterial = Mat("Selected", new Color(1, 0.8f, 0, 1));
		controller.unselectedMaterial = Mat("Unselected", Color.white);
		controller.listOfLabelMissions = new TextMesh[10];
		controller.listOfChecks = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// The labels step down 0.45 from y 1.6 to -2.45, and each label's check sits to its
			// left at x -5.4.
			controller.listOfLabelMissions[i] = Text("MissionLabel" + i, map.transform, -3, 1.6f - 0.45f * i, "");
			Box(controller.listOfLabelMissions[i].gameObject, 4f, 0.4f, 0.1f);
			Paint(controller.listOfLabelMissions[i].gameObject, controller.unselectedMaterial);
			controller.listOfChecks[i] = Obj("Check" + i, map.transform, -5.4f, 1.6f - 0.45f * i, 0);
		}
		controller.missionDescriptionPanel = Obj("MissionDescriptionPanel", map.transform, 3, 0, 0).transform;
		controller.labelMissionTitle = Text("MissionTitle", controller.missionDescriptionPanel, 0, 1, "");
		controller.labelMissionDescription = Text("MissionDescription", controller.missionDescriptionPanel, 0, 0, "");

		Material locked = Mat("MissionLocked", Color.gray), open = Mat("MissionOpen", Color.white), completed = Mat("MissionCompleted", new Color(0, 1, 0, 1));
		for (int i = 0; i < 50; i++)
		{
			// The 50 buttons form a 10 by 5 grid under the map image at x i%10, y i/10. For
			// example, i 23 lies at (3, 2). The Mission tag lets MissionMapManager find them, and
			// missao i matches the saved key for mission i.
			GameObject o = Obj("MissionButton" + i, controller.missionMap, i % 10, i / 10, 0);
			o.tag = "Mission";
			Paint(o, locked);
			BotaoMissionManager button = Add<BotaoMissionManager>(o);
			button.missao = i;
			button.materialBloqueada = locked;
			button.materialAberta = open;
			button.materialCompleta = completed;
		}
		map.SetActive(false);
		return map;
	}

	/// <summary>
	/// The order of codes matches AirportPositions, so index i means the same airport for map
	/// buttons, airports and runways.
	/// </summary>
	static readonly string[] AirportCodes = { "SBRJ", "SBGL", "SDSK", "SDMC", "SBJR", "SBCB" };
	static Vector3[] AirportPositions()
	{
		return new[] { GAME_CONFIG.AIRPORT_POS_SBRJ, GAME_CONFIG.AIRPORT_POS_SBGL, GAME_CONFIG.AIRPORT_POS_SDSK,
			GAME_CONFIG.AIRPORT_POS_SDMC, GAME_CONFIG.AIRPORT_POS_SBJR, GAME_CONFIG.AIRPORT_POS_SBCB };
	}

	/// <summary>A runway tagged Runway_CODE whose surface is at the airport's height.</summary>
	static GameObject Runway(string code, Transform parent, Vector3 position)
	{
		GameObject runway = Obj("Runway_" + code, parent, 0, 0, 0);
		// The world position is set after parenting. Since the airport is at the same point, the
		// runway's local offset ends up zero.
		runway.transform.position = position;
		runway.tag = "Runway_" + code;
		// The box is 1 unit thick and centred 0.5 down, so its top face lies exactly at the given
		// height.
		Box(runway, 1500f, 1f, 1500f).center = new Vector3(0, -0.5f, 0);
		return runway;
	}

	/// <summary>A plane prefab tagged Player: MoveAirplane, its sounds, gear and colours.</summary>
	static GameObject Plane(string name, Type gear, Type soundControl, Type color, bool propeller)
	{
		return Engine.Prefab(() =>
		{
			GameObject plane = new GameObject(name);
			plane.tag = "Player";
			Add<Rigidbody>(plane);
			Box(plane, 10f, 2f, 10f).center = new Vector3(0, 1, 0);
			MoveAirplane move = Add<MoveAirplane>(plane);
			Sound(plane, 1f);
			Sound(plane, 1f);
			Add<AirplaneAudio>(plane);
			// The sound controller is set through dynamic, so its fields acc, idle and idleAfter
			// are bound by name at runtime. A type lacking one throws when the prefab is built.
			dynamic sounds = plane.AddComponent(soundControl);
			sounds.acc = Sound(Obj("EngineAcc", plane.transform, 0, 0, 0), 2f);
			sounds.idle = Sound(Obj("EngineIdle", plane.transform, 0, 0, 0), 2f);
			sounds.idle.loop = true;
			sounds.idleAfter = 60;
			GameObject landingGear = Obj("LandingGear", plane.transform, 0, 0, 0);
			Add<Animation>(landingGear).clips.Add("Gear");
			Sound(landingGear, 1f);
			landingGear.AddComponent(gear);
			Material body = Mat(name + "Body", Color.white);
			Paint(plane, body);
			if (color != null)
			{
				dynamic colors = plane.AddComponent(color);
				colors.mat0 = body;
				// Boeing747Color gets the body as applied and a separate textured scheme as mat0.
				// The other colour types get the body as mat0, and a null type adds no colour
				// component.
				if (color == typeof(Boeing747Color))
				{
					colors.applied = body;
					colors.mat0 = Mat(name + "Scheme0", Color.white);
					colors.mat0.mainTexture = new Texture { name = name + "Scheme0" };
				}
			}
			Add<CameraFarBug>(plane).cessna = move;
			if (propeller)
			{
				// Only the Cessna call passes true, so it alone gets a propeller.
				Add<RotateHelice>(plane).helice = Obj("Propeller", plane.transform, 0, 1, 5);
			}
			return plane;
		});
	}

	/// <summary>The throttle lever, 3 units tall, with its knob.</summary>
	static GameObject Lever(Transform hudRoot, Camera hud)
	{
		GameObject lever = Obj("Lever", hudRoot, 5.5f, -1.5f, 0);
		// The box height 3 matches ACT_LEVER's default altura. A touch at local y 0.75 gives
		// 0.75/3+0.5, a throttle of 0.75.
		Box(lever, 0.8f, 3f, 0.1f);
		ACT_LEVER throttle = Add<ACT_LEVER>(lever);
		throttle.cameraHUD = hud;
		throttle.knob = Obj("LeverKnob", lever.transform, 0, 0, 0).transform;
		return lever;
	}

	static void FlightSim()
	{
		GameObject manager = Obj("MissionManager", null, 0, 0, 0);
		MISSION_MANAGER mission = Add<MISSION_MANAGER>(manager);
		// GAME_CONFIG shares the object with MISSION_MANAGER and holds the five plane prefabs.
		GAME_CONFIG config = Add<GAME_CONFIG>(manager);
		mission.animacao = Add<Animation>(manager);
		mission.animacao.clips.Add("Take 001");
		mission.soundMissionComplete = Sound(Obj("SoundMissionComplete", manager.transform, 0, 0, 0), 10f);
		mission.soundCrash = Sound(Obj("SoundCrash", manager.transform, 0, 0, 0), 3f);
		mission.explosion = Obj("Explosion", null, 0, 0, 0);
		mission.explosion.SetActive(false);
		config.planeCessna172 = Plane("Cessna172", typeof(GearCessna172), typeof(CessnaSoundControl), null, true);
		config.planeBoeing747 = Plane("Boeing747", typeof(GearBoeing747), typeof(BoeingSoundControl), typeof(Boeing747Color), false);
		config.planeBoeing767 = Plane("Boeing767", typeof(GearBoeing767), typeof(Boeing767SoundControl), typeof(Boeing767Color), false);
		config.planeA340 = Plane("A340", typeof(GearA340), typeof(A340SoundControl), typeof(A340Color), false);
		config.planeLearjet45 = Plane("Learjet45", typeof(GearLearjet45), typeof(LearjetSoundControl), null, false);

		// The airports, each with its runway, and the sights, switched by distance.
		AirportPerformance performance = Add<AirportPerformance>(Obj("AirportPerformance", null, 0, 0, 0));
		Vector3[] positions = AirportPositions();
		GameObject[] airports = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			airports[i] = Obj("Airport_" + AirportCodes[i], null, positions[i].x, positions[i].y, positions[i].z);
			Runway(AirportCodes[i], airports[i].transform, positions[i]);
		}
		// A building 1300 units along z from SBRJ carries the WRONG_COLISION tag. Its box is
		// centred 15 up, so it stands on the ground.
		GameObject building = Obj("Building", airports[0].transform, 0, 0, 1300);
		building.tag = "WRONG_COLISION";
		Box(building, 160f, 30f, 20f).center = new Vector3(0, 15, 0);
		performance.obj0 = airports[0];
		performance.obj1 = airports[1];
		performance.obj2 = airports[2];
		performance.obj3 = airports[3];
		performance.obj4 = airports[4];
		performance.obj5 = airports[5];
		performance.pontosTuristicos0 = Obj("CristoRedentor", null, 0, 0, 0);
		performance.pontosTuristicos0.transform.position = GAME_CONFIG.SIGHTSEEING_CRISTO_REDENDOR_POSITION;
		performance.pontosTuristicos1 = Obj("Maracana", null, 0, 0, 0);
		performance.pontosTuristicos1.transform.position = GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION;
		performance.pontosTuristicos2 = Obj("RioNiteroiBridge", null, 0, 0, 0);
		performance.pontosTuristicos2.transform.position = GAME_CONFIG.SIGHTSEEING_RIO_NITEROI_POSITION;
		Add<CloudController>(Obj("CloudController", null, 0, 0, 0)).clouds = Obj("Clouds", null, 0, 300, 0);

		CameraChangeController cameras = Add<CameraChangeController>(Obj("Cameras", null, 0, 0, 0));
		// The tower camera is 300 units east of SBRJ at height 40. Index 1 matches
		// CameraChangeController.CAMERA_TOWER, and it starts inactive, so SceneCamera at index 0
		// is the one shown.
		GameObject tower = Obj("TowerCamera", null, GAME_CONFIG.AIRPORT_POS_SBRJ.x + 300, 40, GAME_CONFIG.AIRPORT_POS_SBRJ.z);
		cameras.cameras = new[] { Add<Camera>(Obj("SceneCamera", null, 0, 0, 0)), Add<Camera>(tower) };
		tower.SetActive(false);
		mission.cameraChanger = cameras;

		// The HUD, far below the world so that its taps meet only its own buttons.
		GameObject hudRoot = Obj("HUD", null, 0, -10000, 0);
		// With the root at y -10000, the HUD camera looks from (0, -10000, -10), and its rays meet
		// the HUD's buttons rather than the world.
		Camera hud = HudCamera(hudRoot.transform);
		GameObject lever = Lever(hudRoot.transform, hud);
		GameObject gear = Obj("GearButton", hudRoot.transform, 5.5f, 2.5f, 0);
		Box(gear, 1f, 0.8f, 0.1f);
		Add<ACT_GEAR>(gear).cameraHUD = hud;
		GameObject menu = Obj("MenuButton", hudRoot.transform, -6, 4.5f, 0);
		Box(menu, 0.8f, 0.8f, 0.1f);
		Add<ACT_Mainmenu>(menu).cameraHUD = hud;
		HUDManager hudManager = Add<HUDManager>(hudRoot);
		// Only the lever, gear and menu buttons are switched together; the controls and the ready
		// screen are not in the list.
		hudManager.objetosHUD = new[] { lever, gear, menu };
		mission.hudmanager = hudManager;
		Add<AirplaneControls>(Obj("Controls", hudRoot.transform, 0, 0, 0));
		Add<IniciarBanner>(Obj("ReadyScreen", hudRoot.transform, 0, 0, 0));
	}

	/// <summary>
	/// A Player flown by Airplane (pref FreeFlightModel 0) or by FlyScriptMouse (1) over SBRJ's runway, with
	/// the stick and the lever. GAME_CONFIG.init gives it the Cessna's figures, as a flight's start does.
	/// </summary>
	static void FreeFlight()
	{
		CameraChangeController cameras = Add<CameraChangeController>(Obj("Cameras", null, 0, 0, 0));
		cameras.cameras = new[] { Add<Camera>(Obj("SceneCamera", null, 0, 0, 0)) };
		Runway("SBRJ", null, GAME_CONFIG.AIRPORT_POS_SBRJ);

		GameObject player = Obj("Player", null, 0, 0, 0);
		// The player starts 1 above the runway top. Its box is 2 high and centred 1 up, so its
		// bottom touches the surface.
		player.transform.position = GAME_CONFIG.AIRPORT_POS_SBRJ + new Vector3(0, 1, 0);
		player.tag = "Player";
		Rigidbody body = Add<Rigidbody>(player);
		Box(player, 10f, 2f, 10f).center = new Vector3(0, 1, 0);
		// GetInt returns 0 for a missing key, so without the pref the Airplane model is used.
		if (PlayerPrefs.GetInt("FreeFlightModel") == 1)
		{
			body.mass = 4000f;
			Add<FlyScriptMouse>(player);
		}
		else
		{
			Add<Airplane>(player);
			foreach (string side in new[] { "AileronLeft", "AileronRight" })
			{
				GameObject aileron = Obj(side, player.transform, side == "AileronLeft" ? -5 : 5, 1, 0);
				Add<Rigidbody>(aileron).isKinematic = true;
				// The aileron class is looked up by its side's name in Assembly-CSharp, on a
				// kinematic body 5 units to that side.
				aileron.AddComponent(Type.GetType(side + ", Assembly-CSharp"));
			}
		}
		// init is called with the Cessna and SBRJ, a zero vector and 0.
		Add<GAME_CONFIG>(Obj("GameConfig", null, 0, 0, 0)).init(GAME_CONFIG.PLANE_CESSNA, MISSION_MANAGER.AIRPOT_SBRJ, Vector3.zero, 0);

		GameObject hudRoot = Obj("HUD", null, 0, -10000, 0);
		Camera hud = HudCamera(hudRoot.transform);
		Lever(hudRoot.transform, hud);
		Add<AirplaneControls>(Obj("Controls", hudRoot.transform, 0, 0, 0));
	}
}
