using UnityEngine;

/// <summary>
/// Reads the mission index in Start and configures the aircraft through GAME_CONFIG on the first
/// Update. Each frame after that it checks the goal and the crash state. On success it saves
/// progress and returns to the menu; on a crash it returns to the menu without saving.
/// </summary>
public class MISSION_MANAGER : MonoBehaviour {

	public bool forceMission;

    public static int plane;
    private int airport;
    private Vector3 posicaoInicial;
    /// <summary>
    /// Current target point. It is static so it can be read without an instance, moves on as
    /// sightseeing waypoints are passed, and is zero for altitude missions.
    /// </summary>
    public static Vector3 posicaoFinal;

	/// <summary>
	/// Aircraft and airport indices are handed to GAME_CONFIG.init, so their values must match what
	/// init expects.
	/// </summary>
	public static int AIRPLANE_CESSNA_172 					= 0;
	public static int AIRPLANE_BOEING_747 					= 1;
	public static int AIRPLANE_BOEING_767 					= 2;
	public static int AIRPLANE_AIRBUS_A340 					= 3;
	public static int AIRPLANE_LEARJET_45 					= 4;
	
	public static int AIRPOT_SBRJ 							= 0;
	public static int AIRPOT_SBGL 							= 1;
	public static int AIRPOT_SDSK							= 2;
	public static int AIRPOT_SDMC 							= 3;
	public static int AIRPOT_SBJR 							= 4;
	public static int AIRPOT_SBCB 							= 5;

	/// <summary>
	/// The zero vector; ground-start cases hand it to init as the start position, along with the
	/// airport index.
	/// </summary>
	public static Vector3 START_AT_AIRPORT					= Vector3.zero;

	public static float INITIAL_SPEED						= 0f;
	public static float INITIAL_THROTTLE					= 0f;
	private float direction									= 0f;

	/// <summary>
	/// Sightseeing stage flags. While one is true, its waypoint is tested. Once all are false, the
	/// landing stage applies, except in mission index 14, which completes at the bridge.
	/// </summary>
	public static bool verificarDistanciaCristo				= false;
	public static bool verificarDistanciaMaracana			= false;
	public static bool verificarDistanciaRioNiteroi			= false;
	

	private int mission;
	public int missionToPlay;

    private int ctdInit = 0;

    /// <summary>
    /// Shared timestamp, set by complete() and by the crash branch; the 5 s and 3 s waits in Update
    /// both measure from it.
    /// </summary>
    private float time = 0;
	
	public static string MISSION_TIP_LINE_1					= "";
	public static string MISSION_TIP_LINE_2					= "";


	void Update(){
		// Start runs before the first Update, so init always receives the values the mission case
		// chose. init is called before the Player-tagged object is looked up. If that object has
		// no MoveAirplane, aircraft stays null and init is called again next frame.
		if (aircraft == null){
            GAME_CONFIG game = (GAME_CONFIG)this.gameObject.GetComponent("GAME_CONFIG");
            game.init(plane, airport, posicaoInicial, direction);
            aircraft = (MoveAirplane)GameObject.FindGameObjectWithTag("Player").GetComponent("MoveAirplane");
		}
		else{
			if (!missionComplete){
				checkMissionCompleted();
			}
			else{
				this.transform.position = aircraft.transform.position;
				
				// complete() stored Time.time, so the finale starts 5 s after the goal is met.
				// Until then the aircraft keeps flying and the crash test below can still fire.
				if (Time.time > time+5f){
					// Parenting the sound to the aircraft keeps it at the aircraft's position;
					// this is repeated every frame after the 5 s.
					soundMissionComplete.transform.parent = aircraft.transform;

					// jaTocouMusicaFinal lets this run once; without it the finale would restart
					// each time the sound stopped playing.
					if (!soundMissionComplete.isPlaying && !jaTocouMusicaFinal){
						jaTocouMusicaFinal = true;
						soundMissionComplete.Play();
						animacao.Play();
						hudmanager.setObjectsActive(false);
						// Invoke finds levelComplete by its name string, so renaming that method
						// breaks this without a compile error. Progress is saved only then: 16 s
						// after the music starts, about 21 s after complete().
						Invoke("levelComplete", 16f);
					}
				}
			}
			
			// This test runs every frame once the aircraft is found, also after complete(), so a
			// crash during the wait before levelComplete still sets EXPLODED and starts the 3 s
			// return to the menu.
			if (aircraft.transform.position.y < 0.1f || aircraft.tagCollided == "WRONG_COLISION"){
				if (!soundCrash.isPlaying && !soundCrashPlayed){
                    explosion.transform.position = aircraft.transform.position;
                    explosion.SetActive(true);
                    cameraChanger.changeCamera(CameraChangeController.CAMERA_TOWER);
                    hudmanager.setObjectsActive(false);
                    cameraChanger.changeCameraTarget(explosion);
                    // Dropping the aircraft to y = -5 keeps the y < 0.1 test true on every later
                    // frame; only soundCrashPlayed stops this block from running again.
                    aircraft.transform.position = new Vector3(aircraft.transform.position.x, -5, aircraft.transform.position.z);
                    this.transform.position = aircraft.transform.position;
					soundCrash.transform.parent = aircraft.transform;
					soundCrashPlayed = true;
					soundCrash.Play();
					aircraft.gameover = true;
					// time is shared with complete(); from here on it holds the crash time, and
					// the EXPLODED test below measures its 3 s from it.
					time = Time.time;
					EXPLODED = true;
				}
			}
			
			// 3 s after the crash, this goes back to the main menu with TELA_MENU 2, the same
			// value the success path writes.
			if (EXPLODED && Time.time > time + 3){
                PlayerPrefs.SetInt("TELA_MENU", 2);
                ACT_Mainmenu.loadMainMenu();
			}
		}
	}

	void levelComplete(){
		// The key is KEY_MISSION_COMPLETE with the mission index appended, e.g. mission 4 writes
		// KEY_MISSION_COMPLETE + "4". The finished mission gets 2, the next one 1.
		PlayerPrefs.SetInt(BotaoMissionManager.KEY_MISSION_COMPLETE + mission, 2);

		// Missions come in blocks of ten per aircraft (0–9 Cessna, 10–19 747, 20–29 767, 30–39
		// A340, 40–49 Learjet). Finishing the last of a block sets nothing for the next index, so
		// mission 49 never writes a key for 50, which has no case.
		if (mission != 9 && mission != 19 && mission != 29 && mission != 39 && mission != 49){
			PlayerPrefs.SetInt(BotaoMissionManager.KEY_MISSION_COMPLETE + (mission+1), 1);
		}

		PlayerPrefs.SetInt("TELA_MENU", 2);
		ACT_Mainmenu.loadMainMenu();
	}

	void Start(){
		// PlayerPrefs.GetInt returns 0 when the key is absent, so mission 0 is played by default.
		// An index outside 0–49 matches no case here or in checkMissionCompleted, so it can never
		// complete; plane, being static, then keeps its value from an earlier load.
		mission = PlayerPrefs.GetInt("Mission");
		direction = 0;

		// These are static and outlive scene loads, so each start resets them before a case sets
		// them.
		INITIAL_SPEED = 0f;
		INITIAL_THROTTLE = 0f;
		animacao["Take 001"].speed = 1f;

		// Default tip, kept by every case that does not set its own two lines.
		MISSION_TIP_LINE_1 = "FOLLOW YOUR GPS INDICATOR"; MISSION_TIP_LINE_2 = "TO COMPLETE THIS MISSION";

		switch (mission){
			// Each case sets aircraft, airport, start position, target posicaoFinal, initial
			// speed, throttle and heading. Cases with START_AT_AIRPORT start at rest with speed
			// and throttle 0 and a runway direction from GAME_CONFIG. The rest start airborne at a
			// fixed position with y 130 or 150 and a multiple of the type's take-off speed: 5x for
			// the Cessna, 2x for the others.
			case 0: //missão 01 - pouso no SBGL em cessna
				plane = AIRPLANE_CESSNA_172;
				airport = AIRPOT_SBGL;
				posicaoInicial 				= new Vector3(2271.77f, 130f, 591.88f);
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBGL;
				INITIAL_SPEED 				= GAME_CONFIG.SPEED_TAKE_OFF_CESSNA_172*5;
				INITIAL_THROTTLE 			= .7f;
				direction = 121f;

				MISSION_TIP_LINE_1 = "LAND YOUR CEZNA 1082"; MISSION_TIP_LINE_2 = "AT SBGL AIRPORT";

			break;
			case 1:	//missão 02 - cessna voa 1500 pés
				plane = AIRPLANE_CESSNA_172;
				airport = AIRPOT_SBGL;
				posicaoInicial 				= START_AT_AIRPORT;
				// A zero posicaoFinal marks altitude missions: there is no target point, and
				// completion depends only on altitudeCruzeiro.
				posicaoFinal 				= Vector3.zero;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBGL;
				altitudeCruzeiro			= feetToPositionY(1500);

				MISSION_TIP_LINE_1 = "FLY OVER 1500 FEET"; MISSION_TIP_LINE_2 = "TO COMPLETE THIS MISSION";
			break;
			case 2:	//missão 03 - cessna do SBJR para o SBRJ
				plane = AIRPLANE_CESSNA_172;
				airport = AIRPOT_SBJR;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBRJ;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBJR;
			break;
			case 3:	//missão 04 - de cessna do SBRJ para o SDMC
				plane = AIRPLANE_CESSNA_172;
				airport = AIRPOT_SBRJ;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SDMC;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBRJ;
			break;
			case 4:	//missão 05 - pouso no SBCB em cessna 
				plane = AIRPLANE_CESSNA_172;
				airport = AIRPOT_SBCB;
				posicaoInicial 				= new Vector3(-15913.16f, 130f, 609.64f);
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBCB;
				INITIAL_SPEED 				= GAME_CONFIG.SPEED_TAKE_OFF_CESSNA_172*5;
				INITIAL_THROTTLE 			= .7f;
				direction = 48f;
			break;
			case 5:	//missão 06 - cessna voa pelo cristo
				plane = AIRPLANE_CESSNA_172;
				airport = AIRPOT_SBCB;
				
                posicaoInicial 				= new Vector3(2532.16f, 130f, 2737.02f); //posição do SBCB
				// posicaoFinal starts at the first waypoint and is moved on in
				// checkMissionCompleted as each one is passed.
				posicaoFinal 				= GAME_CONFIG.SIGHTSEEING_CRISTO_REDENDOR_POSITION; //posição do cristo é o primeiro waypoint dessa missão
				// This flag selects which waypoint checkMissionCompleted tests first; the case
				// that uses a chain sets it to true here.
				verificarDistanciaCristo 	= true; //vereficar distancia do cristo e diz que o próximo ponto é o maracana
				INITIAL_SPEED 				= GAME_CONFIG.SPEED_TAKE_OFF_CESSNA_172*5;
				INITIAL_THROTTLE 			= .8f;
				direction = 200f;
			break;
			case 6:	//missão 07 - de cessna do SBJR para o SBGL
				plane = AIRPLANE_CESSNA_172;
				airport = AIRPOT_SBJR;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBGL;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBJR;
			break;
			case 7:	//missão 08 - cessna do SBGL para o SDSK
				plane = AIRPLANE_CESSNA_172;
				airport = AIRPOT_SBGL;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SDSK;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBGL;
			break;
			case 8:	//missão 09 - cessna do SDSK para o SBCB
				plane = AIRPLANE_CESSNA_172;
				airport = AIRPOT_SDSK;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBCB;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SDSK;
			break;
			case 9:	//missão 10 - cessna do SBCB para o SBRJ
				
                plane = AIRPLANE_CESSNA_172;
				airport = AIRPOT_SBCB;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBRJ;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBCB;
			break;
			case 10://missão 11 - pouso do 747 no SBRJ
				plane = AIRPLANE_BOEING_747;
				airport = AIRPOT_SBRJ;
				posicaoInicial 				= new Vector3(2095.66f, 130f, -453.07f);
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBRJ;
				INITIAL_SPEED 				= GAME_CONFIG.SPEED_TAKE_OFF_BOEING_747*2;
				INITIAL_THROTTLE 			= .8f;
				direction = 0f;
				MISSION_TIP_LINE_1 = "LAND YOUR BOING 0747"; MISSION_TIP_LINE_2 = "AT SBRJ AIRPORT";

			break;
			case 11://mission 12 - boeing 747 voa até 3000 pés
				plane = AIRPLANE_BOEING_747;
				airport = AIRPOT_SBRJ;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= Vector3.zero;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBRJ;
				altitudeCruzeiro			= feetToPositionY(3000);

				MISSION_TIP_LINE_1 = "FLY OVER 3000 FEET"; MISSION_TIP_LINE_2 = "TO COMPLETE THIS MISSION";
			break;
			case 12://missão 13 - boeing 747 do SBJR para o SDMC
				plane = AIRPLANE_BOEING_747;
				airport = AIRPOT_SBJR;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SDMC;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBJR;
			break;
			case 13://missão 14 - decolagem de boeing 747 no SBGL saida leste
				plane = AIRPLANE_BOEING_747;
                airport = AIRPOT_SBGL;
				posicaoInicial 				= new Vector3(7286.78f, 150f, -1981.04f);
                posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBGL;
				INITIAL_SPEED 				= GAME_CONFIG.SPEED_TAKE_OFF_BOEING_747*2;
				INITIAL_THROTTLE 			= .7f;
				direction = 290f;
			break;
			case 14://missão 15 - 747 vai até o rio-niteroi
				plane = AIRPLANE_BOEING_747;
				airport = AIRPOT_SBGL;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.SIGHTSEEING_RIO_NITEROI_POSITION;
				verificarDistanciaRioNiteroi= true;
                INITIAL_SPEED = 0;
                INITIAL_THROTTLE = 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBGL;
			break;
			case 15://missão 16 - 747 do SBGL para o SBRJ
				plane = AIRPLANE_BOEING_747;
				airport = AIRPOT_SBGL;
				posicaoInicial 				= START_AT_AIRPORT;
                posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBRJ;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBGL;
			break;
			case 16://missão 17 - 747 do SBRJ para o SDSK
				plane = AIRPLANE_BOEING_747;
				airport = AIRPOT_SBRJ;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SDSK;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBRJ;
			break;
			case 17://missão 18 - 747 do SBJR para o SBCB
				plane = AIRPLANE_BOEING_747;
				airport = AIRPOT_SBJR;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBCB;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBJR;
			break;
			case 18://missão 19 - 747 do SBCB para o SBGL
				plane = AIRPLANE_BOEING_747;
				airport = AIRPOT_SBCB;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBGL;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBCB;
			break;
			case 19://missão 20 - 747 do SBRJ para o SBRJ
				plane = AIRPLANE_BOEING_747;
				airport = AIRPOT_SBRJ;
				posicaoInicial 				= new Vector3(-9314.78f, 150f, -3526.04f);
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBRJ;
				INITIAL_SPEED 				= GAME_CONFIG.SPEED_TAKE_OFF_BOEING_747*2;
				INITIAL_THROTTLE 			= .8f;
				direction = 0f;
			break;
			case 20://missão 21 - pouso de 767 no SBGL
				plane = AIRPLANE_BOEING_767;
				airport = AIRPOT_SBGL;
                posicaoInicial 				= new Vector3(1920.78f, 150f, 780.66f);
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBGL;
				INITIAL_SPEED 				= GAME_CONFIG.SPEED_TAKE_OFF_BOEING_767*2;
				INITIAL_THROTTLE 			= .8f;
				direction = 120f;

				MISSION_TIP_LINE_1 = "LAND YOUR BOING 0767"; MISSION_TIP_LINE_2 = "AT SBGL AIRPORT";

			break;
			case 21://missão 22 - 767 voa 2000 pés
				plane = AIRPLANE_BOEING_767;
				airport = AIRPOT_SBGL;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= Vector3.zero;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBGL;
				altitudeCruzeiro			= feetToPositionY(2000);

				MISSION_TIP_LINE_1 = "FLY OVER 2000 FEET"; MISSION_TIP_LINE_2 = "TO COMPLETE THIS MISSION";
			break;
			case 22://missão 23 - 767 do SBGL para o SDMC
				plane = AIRPLANE_BOEING_767;
				airport = AIRPOT_SBGL;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SDMC;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBGL;
			break;
			case 23://missão 24 - 767 do SDMC para o SBCB
				plane = AIRPLANE_BOEING_767;
				airport = AIRPOT_SDMC;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBCB;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SDMC;
			break;
			case 24://missão 25 - decolagem de 767 no SDSK
				plane = AIRPLANE_BOEING_767;
				airport = AIRPOT_SDSK;
				posicaoInicial 				= new Vector3(-9391.78f, 150f, 3921.17f);
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SDSK;
				INITIAL_SPEED 				= GAME_CONFIG.SPEED_TAKE_OFF_BOEING_767*2;
				INITIAL_THROTTLE 			= .6f;
				direction = 145f;
			break;
			case 25://missão 26 - 767 do SDSK para o SBRJ
				plane = AIRPLANE_BOEING_767;
				airport = AIRPOT_SDSK;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBRJ;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SDSK;
			break;
			case 26://missão 27 - 767 do SBRJ para o maracanã
				plane = AIRPLANE_BOEING_767;
				airport = AIRPOT_SBRJ;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION;
				verificarDistanciaMaracana 	= true;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBRJ;
			break;
			case 27://missão 28 - 767 do SBJR para o SBGL
				plane = AIRPLANE_BOEING_767;
				airport = AIRPOT_SBJR;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBGL;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBJR;
			break;
			case 28://missão 29 - 767 do SBGL para o SBCB
				plane = AIRPLANE_BOEING_767;
				airport = AIRPOT_SBGL;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBCB;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBGL;
			break;
			case 29://missão 30 - 767 do SBCB para o SBRJ
				plane = AIRPLANE_BOEING_767;
				airport = AIRPOT_SBCB;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBRJ;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBCB;
			break;
			case 30://missão 31 - pouso de airbus 340 no SBRJ
				plane = AIRPLANE_AIRBUS_A340;
				airport = AIRPOT_SBRJ;
				posicaoInicial 				= new Vector3(1905.41f, 150f, 2366.17f);
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBRJ;
				INITIAL_SPEED 				= GAME_CONFIG.SPEED_TAKE_OFF_A_340*2;
				INITIAL_THROTTLE 			= .8f;
				direction = 172f;

				MISSION_TIP_LINE_1 = "LAND YOUR ARBUS H380"; MISSION_TIP_LINE_2 = "AT SBRJ AIRPORT";

			break;
			case 31://missão 32 - airbus 340 voa 2000 pés
				plane = AIRPLANE_AIRBUS_A340;
				airport = AIRPOT_SBGL;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= Vector3.zero;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBGL;
				altitudeCruzeiro			= feetToPositionY(2000);

				MISSION_TIP_LINE_1 = "FLY OVER 2000 FEET"; MISSION_TIP_LINE_2 = "TO COMPLETE THIS MISSION";
			break;
			case 32://missão 33 - airbus 340 do SBGL para o SDMC
				plane = AIRPLANE_AIRBUS_A340;
				airport = AIRPOT_SBGL;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SDMC;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBGL;
			break;
			case 33://missão 34 - airbus 340 do SDMC para o SBCB
				plane = AIRPLANE_AIRBUS_A340;
				airport = AIRPOT_SDMC;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBCB;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SDMC;
			break;
			case 34://missão 35 - airbus 340 do SDSK para o SBRJ
				plane = AIRPLANE_AIRBUS_A340;
				airport = AIRPOT_SDSK;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBRJ;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SDSK;
			break;
			case 35://missão 36 - airbus 340 do SBRJ para o maracanã
				plane = AIRPLANE_AIRBUS_A340;
				airport = AIRPOT_SBRJ;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION;
				verificarDistanciaMaracana 	= true;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBRJ;
			break;
			case 36://missão 37 - decolagem de airbus 340 no SBGL
				plane = AIRPLANE_AIRBUS_A340;
				airport = AIRPOT_SBGL;
				posicaoInicial = new Vector3(7905f, 150f, 845f);
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBGL;
				INITIAL_SPEED 				= GAME_CONFIG.SPEED_TAKE_OFF_A_340*2;
				INITIAL_THROTTLE 			= .5f;
				direction = 242f;
			break;
			case 37://missão 38 - airbus 340 do SBGL para o SBCB
				plane = AIRPLANE_AIRBUS_A340;
				airport = AIRPOT_SBGL;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBCB;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBGL;
			break;
			case 38://missão 39 - airbus 340 do SBCB para o SBRJ
				plane = AIRPLANE_AIRBUS_A340;
				airport = AIRPOT_SBCB;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBRJ;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBCB;
			break;
			case 39://missão 40 - pouso de airbus 340 no SBRJ
				plane = AIRPLANE_AIRBUS_A340;
				airport = AIRPOT_SBRJ;
				posicaoInicial 				= new Vector3(-13400f, 150f, 6352f);
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBRJ;
				INITIAL_SPEED 				= GAME_CONFIG.SPEED_TAKE_OFF_A_340*2;
				INITIAL_THROTTLE 			= .8f;
				direction = 140f;
			break;
			case 40://missão 41 - pouso de leerjet no SBJR
				plane = AIRPLANE_LEARJET_45;
				airport = AIRPOT_SBJR;
				posicaoInicial 				= new Vector3(5078f, 150f, 4079f);
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBJR;
				INITIAL_SPEED 				= GAME_CONFIG.SPEED_TAKE_OFF_LEARJET_45*2;
				INITIAL_THROTTLE 			= .8f;
				direction = 170f;

				MISSION_TIP_LINE_1 = "LAND YOUR LEERJET 450"; MISSION_TIP_LINE_2 = "AT SBJR AIRPORT";

			break;
			case 41://missão 42 - learjet voa 2500
				plane = AIRPLANE_LEARJET_45;
				airport = AIRPOT_SBJR;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= Vector3.zero;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBJR;
				altitudeCruzeiro			= feetToPositionY(2500);

				MISSION_TIP_LINE_1 = "FLY OVER 2500 FEET"; MISSION_TIP_LINE_2 = "TO COMPLETE THIS MISSION";
			break;
			case 42://missão 43 - learjet do SBGL para o SDMC
				plane = AIRPLANE_LEARJET_45;
				airport = AIRPOT_SBGL;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SDMC;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBGL;
			break;
			case 43://missão 44 - learjet do SBRJ para o SDSK
				plane = AIRPLANE_LEARJET_45;
				airport = AIRPOT_SBRJ;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SDSK;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBRJ;
			break;
			case 44://missão 45 - learjet do SDSK para o SBRJ
				plane = AIRPLANE_LEARJET_45;
				airport = AIRPOT_SDSK;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBRJ;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SDSK;
			break;
			case 45://missão 46 - learjet do SBRJ para o maracanã
				plane = AIRPLANE_LEARJET_45;
				airport = AIRPOT_SBRJ;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION;
				verificarDistanciaMaracana 	= true;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBRJ;
			break;
			case 46://missão 47 - learjet do SBGL para o SDSK
				plane = AIRPLANE_LEARJET_45;
				airport = AIRPOT_SBGL;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SDSK;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBGL;
			break;
			case 47://missão 48 - learjet do SDSK para o SBCB
				plane = AIRPLANE_LEARJET_45;
				airport = AIRPOT_SDSK;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBCB;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SDSK;
			break;
			case 48://missão 49 - learjet do SBCB para o SDMC
				plane = AIRPLANE_LEARJET_45;
				airport = AIRPOT_SBCB;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SDMC;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SBCB;
			break;
			case 49://missão 50 - learjet do SDMC para o SBRJ
				plane = AIRPLANE_LEARJET_45;
				airport = AIRPOT_SDMC;
				posicaoInicial 				= START_AT_AIRPORT;
				posicaoFinal 				= GAME_CONFIG.AIRPORT_POS_SBRJ;
				INITIAL_SPEED 				= 0;
				INITIAL_THROTTLE 			= 0;
				direction = GAME_CONFIG.AIRPORT_RUNWAY_DIRECTION_SDMC;
			break;
		}
	}
	
	/// <summary>
	/// Called every frame until complete(). Landing goals need isLandedOnRunway, speed exactly 0
	/// and tagCollided equal to the target runway tag. Altitude goals need y above
	/// altitudeCruzeiro. Waypoint goals need a horizontal distance under 80 units.
	/// </summary>
	void checkMissionCompleted(){
		// 99999 fails every < 80 test; cases without waypoints never read it.
		float distance = 99999;
		switch (mission){
			case 0: //missão 01 - pouso no SBGL em cessna
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBGL"){
					complete();
				}


			break;
			case 1:	//missão 02 - cessna voa 1500 pés
				// Unlike the other altitude cases, this reads localPosition.y, which equals world
				// y only while the aircraft has no parent.
				if (aircraft.transform.localPosition.y > altitudeCruzeiro){
					complete();
				}
			break;
			case 2:	//missão 03 - cessna do SBJR para o SBRJ
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBRJ"){
					complete();
				}
			break;
			case 3:	//missão 04 - de cessna do SBRJ para o SDMC
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SDMC"){
					complete();
				}
			break;
			case 4:	//missão 05 - pouso no SBCB em cessna 
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBCB"){
					complete();
				}
			break;
			case 5:	//missão 06 - cessna voa pelo cristo
				if (verificarDistanciaCristo){
					// Distance is taken in the XZ plane, so height does not count: passing within
					// 80 units at any altitude advances the stage.
					distance = Vector2.Distance(new Vector2(GAME_CONFIG.SIGHTSEEING_CRISTO_REDENDOR_POSITION.x, GAME_CONFIG.SIGHTSEEING_CRISTO_REDENDOR_POSITION.z), new Vector2(aircraft.transform.position.x, aircraft.transform.position.z));
					// Stage order for this mission: Cristo, then Maracanã, then landing at SBRJ.
					// Each step clears its own flag, so the next branch is tested from the next
					// frame on.
					if (distance < 80){ //se passou perto do cristo, verifica posição do maracanã
						verificarDistanciaCristo = false;
						verificarDistanciaMaracana = true;
						posicaoFinal = GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION;
					}					
				}
				else if (verificarDistanciaMaracana){
					distance = Vector2.Distance(new Vector2(GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION.x, GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION.z), new Vector2(aircraft.transform.position.x, aircraft.transform.position.z));
					if (distance < 80){ //se passou perto do maracana, verifica posição de pouso
						verificarDistanciaCristo = false;
						verificarDistanciaMaracana = false;
						posicaoFinal = GAME_CONFIG.AIRPORT_POS_SBRJ;
					}	
				}
				else{ //fluxo normal
					if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBRJ"){
						complete();
					}
				}
				
			break;
			case 6:	//missão 07 - de cessna do SBJR para o SBGL
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBGL"){
					complete();
				}
			break;
			case 7:	//missão 08 - cessna do SBGL para o SDSK
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SDSK"){
					complete();
				}
			break;
			case 8:	//missão 09 - cessna do SDSK para o SBCB
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBCB"){
					complete();
				}
			break;
			case 9:	//missão 10 - cessna do SBCB para o SBRJ
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBRJ"){
					complete();
				}
			break;
			case 10://missão 11 - pouso do 747 no SBRJ
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBRJ"){
					complete();
				}
			break;
			case 11://mission 12 - boeing 747 voa até 3000 pés
				if (aircraft.transform.position.y > altitudeCruzeiro){
					complete();
				}
			break;
			case 12://missão 13 - boeing 747 do SBJR para o SDMC
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SDMC"){
					complete();
				}
			break;
			case 13://missão 14 - decolagem de boeing 747 no SBGL saida leste
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBGL"){
					complete();
				}
			break;
			case 14://missão 15 - 747 vai até o rio-niteroi
				// This mission ends at the bridge with no landing. The flag is cleared before
				// complete(), so the distance test does not run again.
				if (verificarDistanciaRioNiteroi){
					distance = Vector2.Distance(new Vector2(GAME_CONFIG.SIGHTSEEING_RIO_NITEROI_POSITION.x, GAME_CONFIG.SIGHTSEEING_RIO_NITEROI_POSITION.z), new Vector2(aircraft.transform.position.x, aircraft.transform.position.z));
					if (distance < 80){ //se passou perto do rio-niteroi, completa
						verificarDistanciaRioNiteroi = false;
						complete();
					}	
				}
			break;
			case 15://missão 16 - 747 do SBGL para o SBRJ
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBRJ"){
					complete();
				}
			break;
			case 16://missão 17 - 747 do SBRJ para o SDSK
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SDSK"){
					complete();
				}
			break;
			case 17://missão 18 - 747 do SBJR para o SBCB
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBCB"){
					complete();
				}
			break;
			case 18://missão 19 - 747 do SBCB para o SBGL
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBGL"){
					complete();
				}
			break;
			case 19://missão 20 - 747 do SBRJ para o SBRJ
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBRJ"){
					complete();
				}
			break;
			case 20://missão 21 - pouso de 767 no SBGL
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBGL"){
					complete();
				}
			break;
			case 21://missão 22 - 767 voa 2000 pés
				if (aircraft.transform.position.y > altitudeCruzeiro){
					complete();
				}
			break;
			case 22://missão 23 - 767 do SBGL para o SDMC
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SDMC"){
					complete();
				}
			break;
			case 23://missão 24 - 767 do SDMC para o SBCB
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBCB"){
					complete();
				}
			break;
			case 24://missão 25 - decolagem de 767 no SDSK
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SDSK"){
					complete();
				}
			break;
			case 25://missão 26 - 767 do SDSK para o SBRJ
					if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBRJ"){
						complete();
					}
			break;
			case 26://missão 27 - 767 do SBRJ para o maracanã
				// Stage order: Maracanã, then landing at SBGL rather than at the departure
				// airport.
				if (verificarDistanciaMaracana){
					distance = Vector2.Distance(new Vector2(GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION.x, GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION.z), new Vector2(aircraft.transform.position.x, aircraft.transform.position.z));
					if (distance < 80){ //se passou perto do maracana, verifica posição de pouso
						verificarDistanciaMaracana = false;
						posicaoFinal = GAME_CONFIG.AIRPORT_POS_SBGL;
					}	
				}
				else{ //fluxo normal
					if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBGL"){
						complete();
					}
				}
			break;
			case 27://missão 28 - 767 do SBJR para o SBGL
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBGL"){
					complete();
				}
			break;
			case 28://missão 29 - 767 do SBGL para o SBCB
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBCB"){
					complete();
				}
			break;
			case 29://missão 30 - 767 do SBCB para o SBRJ
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBRJ"){
					complete();
				}
			break;
			case 30://missão 31 - pouso de airbus 340 no SBRJ
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBRJ"){
					complete();
				}
			break;
			case 31://missão 32 - airbus 340 voa 2000 pés
				if (aircraft.transform.position.y > altitudeCruzeiro){
					complete();
				}
			break;
			case 32://missão 33 - airbus 340 do SBGL para o SDMC
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SDMC"){
					complete();
				}
			break;
			case 33://missão 34 - airbus 340 do SDMC para o SBCB
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBCB"){
					complete();
				}
			break;
			case 34://missão 35 - airbus 340 do SDSK para o SBRJ
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBRJ"){
					complete();
				}
			break;
			case 35://missão 36 - airbus 340 do SBRJ para o maracanã
				// Stage order: Maracanã, then Cristo, then landing at SBGL. The Cristo branch sits
				// in an else, so it is tested only after the Maracanã flag is cleared.
				if (verificarDistanciaMaracana){
					distance = Vector2.Distance(new Vector2(GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION.x, GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION.z), new Vector2(aircraft.transform.position.x, aircraft.transform.position.z));
					if (distance < 80){ //se passou perto do maracana, verifica posição do cristo
						verificarDistanciaCristo = true;
						verificarDistanciaMaracana = false;
						posicaoFinal = GAME_CONFIG.SIGHTSEEING_CRISTO_REDENDOR_POSITION;
					}	
				}
				else if (verificarDistanciaCristo){
					distance = Vector2.Distance(new Vector2(GAME_CONFIG.SIGHTSEEING_CRISTO_REDENDOR_POSITION.x, GAME_CONFIG.SIGHTSEEING_CRISTO_REDENDOR_POSITION.z), new Vector2(aircraft.transform.position.x, aircraft.transform.position.z));
					if (distance < 80){ //se passou perto do cristo, verifica posição de pouso
						verificarDistanciaCristo = false;
						verificarDistanciaMaracana = false;
						posicaoFinal = GAME_CONFIG.AIRPORT_POS_SBGL;
					}
				}
				else{ //fluxo normal
					if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBGL"){
						complete();
					}
				}
			break;
			case 36://missão 37 - decolagem de airbus 340 no SBGL
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBGL"){
					complete();
				}
			break;
			case 37://missão 38 - airbus 340 do SBGL para o SBCB
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBCB"){
					complete();
				}
			break;
			case 38://missão 39 - airbus 340 do SBCB para o SBRJ
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBRJ"){
					complete();
				}
			break;
			case 39://missão 40 - pouso de airbus 340 no SBRJ
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBRJ"){
					complete();
				}
			break;
			case 40://missão 41 - pouso de leerjet no SBJR
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBJR"){
					complete();
				}
			break;
			case 41://missão 42 - learjet voa 2500
				if (aircraft.transform.position.y > altitudeCruzeiro){
					complete();
				}
			break;
			case 42://missão 43 - learjet do SBGL para o SDMC
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SDMC"){
					complete();
				}
			break;
			case 43://missão 44 - learjet do SBRJ para o SDSK
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SDSK"){
					complete();
				}
			break;
			case 44://missão 45 - learjet do SDSK para o SBRJ
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBRJ"){
					complete();
				}
			break;
			case 45://missão 46 - learjet do SBRJ para o maracanã
				// Stage order: Maracanã, then Rio–Niterói, then landing at SBGL.
				if (verificarDistanciaMaracana){
					distance = Vector2.Distance(new Vector2(GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION.x, GAME_CONFIG.SIGHTSEEING_MARACANA_POSITION.z), new Vector2(aircraft.transform.position.x, aircraft.transform.position.z));
					if (distance < 80){ //se passou perto do maracana, verifica posição do rio-niteroi
						verificarDistanciaMaracana = false;
						verificarDistanciaRioNiteroi = true;
						posicaoFinal = GAME_CONFIG.SIGHTSEEING_RIO_NITEROI_POSITION;
					}	
				}
				else if (verificarDistanciaRioNiteroi){ 
					distance = Vector2.Distance(new Vector2(GAME_CONFIG.SIGHTSEEING_RIO_NITEROI_POSITION.x, GAME_CONFIG.SIGHTSEEING_RIO_NITEROI_POSITION.z), new Vector2(aircraft.transform.position.x, aircraft.transform.position.z));
					if (distance < 80){ //se passou perto do rio-niteroi, verifica posição do sbgl
						verificarDistanciaRioNiteroi = false;
						posicaoFinal = GAME_CONFIG.AIRPORT_POS_SBGL;
					}
				}
				else{ //fluxo normal
					if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBGL"){
						complete();
					}
				}
			break;
			case 46://missão 47 - learjet do SBGL para o SDSK
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SDSK"){
					complete();
				}
			break;
			case 47://missão 48 - learjet do SDSK para o SBCB
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBCB"){
					complete();
				}
			break;
			case 48://missão 49 - learjet do SBCB para o SDMC
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SDMC"){
					complete();
				}
			break;
			case 49://missão 50 - learjet do SDMC para o SBRJ
				if (aircraft.isLandedOnRunway && aircraft.speed == 0 && aircraft.tagCollided == "Runway_SBRJ"){
					complete();
				}
			break;
		}
	}
	
	/// <summary>
	/// Sets the state Update waits on; time marks the start of the 5 s delay before the finale.
	/// </summary>
	private void complete(){
		missionComplete = true;
		time = Time.time;
	}

	/// <summary>
	/// Converts feet to world Y by dividing by 22.777777: 1500 → 65.85, 2000 → 87.80, 2500 →
	/// 109.76, 3000 → 131.71.
	/// </summary>
	private float feetToPositionY(float feet){
		return (feet/22.777777f);
	}





	private int ctdMissionComplete = 0;
	
	private float altitudeCruzeiro = 0;
	
	private bool soundCrashPlayed = false;

	public AudioSource soundMissionComplete;

	public AudioSource soundCrash;

    public Animation animacao;

	private bool EXPLODED	= false;

	private bool jaTocouMusicaFinal = false;

    public GameObject explosion;

    public CameraChangeController cameraChanger;

    public HUDManager hudmanager;

    private bool missionComplete = false;
    
    private MoveAirplane aircraft;
}
