/*
 * Holds tuning values for five aircraft, runway spawn points and three viewpoint positions. init
 * is the entry point that ties them together. It records the chosen plane index in a static field
 * and in PlayerPrefs, then copies that aircraft's values into the shared active fields. When no
 * object tagged Player exists, it spawns the matching prefab at the given position or at a runway,
 * turned to the runway heading. Finally it asks the camera controller to set up.
 */
using UnityEngine;

public class GAME_CONFIG : MonoBehaviour
{
    /// <summary>
    /// Active plane index 0–4. It is static, so it outlives the component and is read from
    /// anywhere.
    /// </summary>
    public static int plane;
    /// <summary>
    /// Prefabs spawned by init. Each maps to a plane index through the second switch: 0, 1, 2, 3, 4
    /// in the order the switch lists them.
    /// </summary>
    public GameObject planeCessna172;
    public GameObject planeBoeing747;
    public GameObject planeBoeing767;
    public GameObject planeA340;
    public GameObject planeLearjet45;


    /// <summary>
    /// Index values matching the literal cases in init. They are mutable statics, so assigning them
    /// would not change which case init runs.
    /// </summary>
    public static int PLANE_CESSNA = 0;
    public static int PLANE_BOEING_747 = 1;
    public static int PLANE_BOEING_767 = 2;
    public static int PLANE_A340 = 3;
    public static int PLANE_LEARJET_45 = 4;

    /// <summary>
    /// Per-aircraft groups follow, one per plane index, each with the same eleven values. init
    /// copies one whole group into the active fields below.
    /// </summary>
    public static float ALFA_ATTACT_ANGLE_WING_NORMAL_BOEING_747 = 3;
    public static float ALFA_ATTACT_ANGLE_MAX_BOEING_747 = 20;
    public static float ALFA_ATTACT_ANGLE_DECOLAGEM_BOEING_747 = 9;
    public static float MASS_BOEING_747 = 350000;
    public static float WING_AREA_BOEING_747 = 550;
    public static float SPEED_TAKE_OFF_BOEING_747 = 250;
    public static float SPEED_MAX_BOEING_747 = 988;
    public static float COEFICIENTE_ARRASTO_BOEING_747 = 0.0662f;
    public static float TRUST_ENGINE_BOEING_747 = 300;
    public static float NUMBER_OF_ENGINES_BOEING_747 = 4;
    public static float NEGATIVE_L_BOEING_747 = 1;//negative L

    public static float ALFA_ATTACT_ANGLE_WING_NORMAL_BOEING_767 = 9;
    public static float ALFA_ATTACT_ANGLE_MAX_BOEING_767 = 20;
    public static float ALFA_ATTACT_ANGLE_DECOLAGEM_BOEING_767 = 9;
    public static float MASS_BOEING_767 = 179000;
    public static float WING_AREA_BOEING_767 = 290;
    public static float SPEED_TAKE_OFF_BOEING_767 = 200;
    public static float SPEED_MAX_BOEING_767 = 913;
    public static float COEFICIENTE_ARRASTO_BOEING_767 = 0.048f;
    public static float TRUST_ENGINE_BOEING_767 = 350;
    public static float NUMBER_OF_ENGINES_BOEING_767 = 2;
    public static float NEGATIVE_L_BOEING_767 = 5;//negative L

    public static float ALFA_ATTACT_ANGLE_WING_NORMAL_CESSNA_172 = 9;
    public static float ALFA_ATTACT_ANGLE_MAX_CESSNA_172 = 20;
    public static float ALFA_ATTACT_ANGLE_DECOLAGEM_CESSNA_172 = 9;
    public static float MASS_CESSNA_172 = 1100;
    public static float WING_AREA_CESSNA_172 = 16;
    public static float SPEED_TAKE_OFF_CESSNA_172 = 74;
    public static float SPEED_MAX_CESSNA_172 = 232;
    public static float COEFICIENTE_ARRASTO_CESSNA_172 = 27;
    public static float TRUST_ENGINE_CESSNA_172 = 200;
    public static float NUMBER_OF_ENGINES_CESSNA_172 = 1;
    public static float NEGATIVE_L_CESSNA_172 = 0.1f;//negative L

    public static float ALFA_ATTACT_ANGLE_WING_NORMAL_LEARJET_45 = 9;
    public static float ALFA_ATTACT_ANGLE_MAX_LEARJET_45 = 20;
    public static float ALFA_ATTACT_ANGLE_DECOLAGEM_LEARJET_45 = 9;
    public static float MASS_LEARJET_45 = 9700;
    public static float WING_AREA_LEARJET_45 = 28.95f;
    public static float SPEED_TAKE_OFF_LEARJET_45 = 264;
    public static float SPEED_MAX_LEARJET_45 = 850;
    public static float COEFICIENTE_ARRASTO_LEARJET_45 = 0.0662f;
    public static float TRUST_ENGINE_LEARJET_45 = 400;
    public static float NUMBER_OF_ENGINES_LEARJET_45 = 2;
    public static float NEGATIVE_L_LEARJET_45 = 5;//negative L

    public static float ALFA_ATTACT_ANGLE_WING_NORMAL_A_340 = 9;
    public static float ALFA_ATTACT_ANGLE_MAX_A_340 = 20;
    public static float ALFA_ATTACT_ANGLE_DECOLAGEM_A_340 = 9;
    public static float MASS_A_340 = 368000;
    public static float WING_AREA_A_340 = 437;
    public static float SPEED_TAKE_OFF_A_340 = 280;
    public static float SPEED_MAX_A_340 = 915;
    public static float COEFICIENTE_ARRASTO_A_340 = 0.0662f;
    public static float TRUST_ENGINE_A_340 = 400;
    public static float NUMBER_OF_ENGINES_A_340 = 4;
    public static float NEGATIVE_L_A340 = 5;//negative L



    /// <summary>
    /// Active values for the chosen plane, filled by init. They keep their previous contents, or
    /// zero before any call, if init gets an index outside 0–4.
    /// </summary>
    public static float ALFA_ATTACT_ANGLE_WING_NORMAL;
    public static float ALFA_ATTACT_ANGLE_MAX;
    public static float ALFA_ATTACT_ANGLE_DECOLAGEM;
    public static float MASS;
    public static float WING_AREA;
    public static float SPEED_TAKE_OFF;
    public static float SPEED_MAX;
    public static float COEFICIENTE_ARRASTO;
    public static float TRUST_ENGINE;
    public static float NUMBER_OF_ENGINES;
    public static float NEGATIVE_L;


    /// <summary>
    /// Spawn points for airport indices 0–5. Each position pairs with a yaw in degrees that init
    /// applies around the vertical axis.
    /// </summary>
    public static Vector3 AIRPORT_POS_SBRJ = new Vector3(2036.84f, 0.47f, 1147.9f);
    public static float AIRPORT_RUNWAY_DIRECTION_SBRJ = 356.7f;

    public static Vector3 AIRPORT_POS_SBGL = new Vector3(3571.6f, 1.01f, -254.04f);
    public static float AIRPORT_RUNWAY_DIRECTION_SBGL = 304.4f;

    public static Vector3 AIRPORT_POS_SDSK = new Vector3(-7971.21f, 0.15f, 1491.4f);
    public static float AIRPORT_RUNWAY_DIRECTION_SDSK = 300.0f;

    public static Vector3 AIRPORT_POS_SDMC = new Vector3(-3789.15f, 0.17f, 1509.8f);
    public static float AIRPORT_RUNWAY_DIRECTION_SDMC = 279.0f;

    public static Vector3 AIRPORT_POS_SBJR = new Vector3(5377.47f, 0.41f, 2320.9f);
    public static float AIRPORT_RUNWAY_DIRECTION_SBJR = 0f;

    public static Vector3 AIRPORT_POS_SBCB = new Vector3(-14629.5f, 7.36f, 1421.406f);
    public static float AIRPORT_RUNWAY_DIRECTION_SBCB = 257f;

    /// <summary>
    /// World positions with the height given directly.
    /// </summary>
    public static Vector3 SIGHTSEEING_CRISTO_REDENDOR_POSITION = new Vector3(2623.99f, 100, 1858.9f);
    public static Vector3 SIGHTSEEING_MARACANA_POSITION = new Vector3(3149.98f, 13, 1314.57f);
    public static Vector3 SIGHTSEEING_RIO_NITEROI_POSITION = new Vector3(1600.98f, 16, 701.39f);

    void Start()
    {
    }

    /// <summary>
    /// The plane index must be 0–4 for a plane to be created. The airport index only matters when
    /// the position is zero.
    /// </summary>
    public void init(int plane_, int airport, Vector3 posicao, float direction)
    {
        plane = plane_;
		// Saved under the key "playerPlane" so the choice persists between sessions.
		PlayerPrefs.SetInt ("playerPlane", plane);
        Debug.Log("Iniciando... aviao: " + plane);

        // Values are copied, not referenced, so later edits to a per-aircraft field do not reach
        // the active fields until init runs again.
        switch (plane)
        {
            case 0:
                ALFA_ATTACT_ANGLE_WING_NORMAL = ALFA_ATTACT_ANGLE_WING_NORMAL_CESSNA_172;
                ALFA_ATTACT_ANGLE_MAX = ALFA_ATTACT_ANGLE_MAX_CESSNA_172;
                ALFA_ATTACT_ANGLE_DECOLAGEM = ALFA_ATTACT_ANGLE_DECOLAGEM_CESSNA_172;
                MASS = MASS_CESSNA_172;
                WING_AREA = WING_AREA_CESSNA_172;
                SPEED_TAKE_OFF = SPEED_TAKE_OFF_CESSNA_172;
                SPEED_MAX = SPEED_MAX_CESSNA_172;
                COEFICIENTE_ARRASTO = COEFICIENTE_ARRASTO_CESSNA_172;
                TRUST_ENGINE = TRUST_ENGINE_CESSNA_172;
                NUMBER_OF_ENGINES = NUMBER_OF_ENGINES_CESSNA_172;
                NEGATIVE_L = NEGATIVE_L_CESSNA_172;
                break;
            case 1:
                ALFA_ATTACT_ANGLE_WING_NORMAL = ALFA_ATTACT_ANGLE_WING_NORMAL_BOEING_747;
                ALFA_ATTACT_ANGLE_MAX = ALFA_ATTACT_ANGLE_MAX_BOEING_747;
                ALFA_ATTACT_ANGLE_DECOLAGEM = ALFA_ATTACT_ANGLE_DECOLAGEM_BOEING_747;
                MASS = MASS_BOEING_747;
                WING_AREA = WING_AREA_BOEING_747;
                SPEED_TAKE_OFF = SPEED_TAKE_OFF_BOEING_747;
                SPEED_MAX = SPEED_MAX_BOEING_747;
                COEFICIENTE_ARRASTO = COEFICIENTE_ARRASTO_BOEING_747;
                TRUST_ENGINE = TRUST_ENGINE_BOEING_747;
                NUMBER_OF_ENGINES = NUMBER_OF_ENGINES_BOEING_747;
                NEGATIVE_L = NEGATIVE_L_BOEING_747;
                break;
            case 2:
                ALFA_ATTACT_ANGLE_WING_NORMAL = ALFA_ATTACT_ANGLE_WING_NORMAL_BOEING_767;
                ALFA_ATTACT_ANGLE_MAX = ALFA_ATTACT_ANGLE_MAX_BOEING_767;
                ALFA_ATTACT_ANGLE_DECOLAGEM = ALFA_ATTACT_ANGLE_DECOLAGEM_BOEING_767;
                MASS = MASS_BOEING_767;
                WING_AREA = WING_AREA_BOEING_767;
                SPEED_TAKE_OFF = SPEED_TAKE_OFF_BOEING_767;
                SPEED_MAX = SPEED_MAX_BOEING_767;
                COEFICIENTE_ARRASTO = COEFICIENTE_ARRASTO_BOEING_767;
                TRUST_ENGINE = TRUST_ENGINE_BOEING_767;
                NUMBER_OF_ENGINES = NUMBER_OF_ENGINES_BOEING_767;
                NEGATIVE_L = NEGATIVE_L_BOEING_767;
                break;
            case 3:
                ALFA_ATTACT_ANGLE_WING_NORMAL = ALFA_ATTACT_ANGLE_WING_NORMAL_A_340;
                ALFA_ATTACT_ANGLE_MAX = ALFA_ATTACT_ANGLE_MAX_A_340;
                ALFA_ATTACT_ANGLE_DECOLAGEM = ALFA_ATTACT_ANGLE_DECOLAGEM_A_340;
                MASS = MASS_A_340;
                WING_AREA = WING_AREA_A_340;
                SPEED_TAKE_OFF = SPEED_TAKE_OFF_A_340;
                SPEED_MAX = SPEED_MAX_A_340;
                COEFICIENTE_ARRASTO = COEFICIENTE_ARRASTO_A_340;
                TRUST_ENGINE = TRUST_ENGINE_A_340;
                NUMBER_OF_ENGINES = NUMBER_OF_ENGINES_A_340;
                NEGATIVE_L = NEGATIVE_L_A340;
                break;
            case 4:
                ALFA_ATTACT_ANGLE_WING_NORMAL = ALFA_ATTACT_ANGLE_WING_NORMAL_LEARJET_45;
                ALFA_ATTACT_ANGLE_MAX = ALFA_ATTACT_ANGLE_MAX_LEARJET_45;
                ALFA_ATTACT_ANGLE_DECOLAGEM = ALFA_ATTACT_ANGLE_DECOLAGEM_LEARJET_45;
                MASS = MASS_LEARJET_45;
                WING_AREA = WING_AREA_LEARJET_45;
                SPEED_TAKE_OFF = SPEED_TAKE_OFF_LEARJET_45;
                SPEED_MAX = SPEED_MAX_LEARJET_45;
                COEFICIENTE_ARRASTO = COEFICIENTE_ARRASTO_LEARJET_45;
                TRUST_ENGINE = TRUST_ENGINE_LEARJET_45;
                NUMBER_OF_ENGINES = NUMBER_OF_ENGINES_LEARJET_45;
                NEGATIVE_L = NEGATIVE_L_LEARJET_45;
                break;
        }

        // An existing Player-tagged object means a plane is already in the scene, so only the
        // active values and the camera are updated.
        GameObject player = GameObject.FindGameObjectWithTag("Player");

        if (player == null)
        {
            Vector3 posAeroporto = posicao;
            float direcaoInicial = direction;

            // A zero position selects a runway from the table. Any other position is used as
            // given, together with the caller's direction. An airport index outside 0–5 leaves the
            // zero position and the caller's direction in place.
            if (posicao == Vector3.zero)
            {

                switch (airport)
                {
                    case 0:
                        posAeroporto = AIRPORT_POS_SBRJ;
                        direcaoInicial = AIRPORT_RUNWAY_DIRECTION_SBRJ;
                        break;
                    case 1:
                        posAeroporto = AIRPORT_POS_SBGL;
                        direcaoInicial = AIRPORT_RUNWAY_DIRECTION_SBGL;
                        break;
                    case 2:
                        posAeroporto = AIRPORT_POS_SDSK;
                        direcaoInicial = AIRPORT_RUNWAY_DIRECTION_SDSK;
                        break;
                    case 3:
                        posAeroporto = AIRPORT_POS_SDMC;
                        direcaoInicial = AIRPORT_RUNWAY_DIRECTION_SDMC;
                        break;
                    case 4:
                        posAeroporto = AIRPORT_POS_SBJR;
                        direcaoInicial = AIRPORT_RUNWAY_DIRECTION_SBJR;
                        break;
                    case 5:
                        posAeroporto = AIRPORT_POS_SBCB;
                        direcaoInicial = AIRPORT_RUNWAY_DIRECTION_SBCB;
                        break;
                }
            }
            // This local shadows the static field, so the switch below has to name
            // GAME_CONFIG.plane to read the index.
            GameObject plane = null;

            switch (GAME_CONFIG.plane)
            {
                case 0:
                    // Each prefab is raised a small type-specific amount above the stored point.
                    // All of them start with identity rotation before the yaw below.
                    plane = (GameObject)Instantiate(planeCessna172, new Vector3(posAeroporto.x, posAeroporto.y + .1f, posAeroporto.z), Quaternion.identity);
                    break;
                case 1:
                    plane = (GameObject)Instantiate(planeBoeing747, new Vector3(posAeroporto.x, posAeroporto.y + .45f, posAeroporto.z), Quaternion.identity);
                    break;
                case 2:
                    plane = (GameObject)Instantiate(planeBoeing767, new Vector3(posAeroporto.x, posAeroporto.y + .45f, posAeroporto.z), Quaternion.identity);
                    break;
                case 3:
                    plane = (GameObject)Instantiate(planeA340, new Vector3(posAeroporto.x, posAeroporto.y + .45f, posAeroporto.z), Quaternion.identity);
                    break;
                case 4:
                    plane = (GameObject)Instantiate(planeLearjet45, new Vector3(posAeroporto.x, posAeroporto.y + .14f, posAeroporto.z), Quaternion.identity);
                    break;
            }

            // Rotates from identity by the runway yaw, for example 304.4° for airport 1. An index
            // outside 0–4 leaves plane null, and this call then fails.
            plane.transform.Rotate(new Vector3(0, direcaoInicial, 0));
        }

        // Runs on every init call, whether or not a plane was spawned.
        CameraChangeController.sharedInstance().setup();
    }


    // Update is called once per frame
    void Update() {
    }
}
