/*
 * Turns each listed airport and landmark object on when the player plane is within menorDistancia
 * on the horizontal plane, and off otherwise. Until a MoveAirplane is found on the Player-tagged
 * object, it retries each frame.
 */
using UnityEngine;

public class AirportPerformance : MonoBehaviour {
	
	public GameObject obj0, obj1, obj2, obj3, obj4, obj5, pontosTuristicos0, pontosTuristicos1, pontosTuristicos2;
	public float menorDistancia =2000;
	private MoveAirplane aircraft;

	int ctd;
	void Start () {
	}
	
	void Update () {
		if(aircraft == null){
			GameObject airplane = GameObject.FindGameObjectWithTag("Player");
			if(airplane !=null){
				aircraft = (MoveAirplane) airplane.GetComponent("MoveAirplane");
			}
		}else{
			ctd++;
			// Checks distances only on every tenth frame.
			if(ctd%10 == 0){
				testaDistancia(obj0);
				testaDistancia(obj1);
				testaDistancia(obj2);
				testaDistancia(obj3);
				testaDistancia(obj4);
				testaDistancia(obj5);
				testaDistancia(pontosTuristicos0);
				testaDistancia(pontosTuristicos1);
				testaDistancia(pontosTuristicos2);			
			
			}
		}
	}
	
	void testaDistancia(GameObject aeroporto){
		// Null slots are skipped.
		if(aeroporto!=null){
				
				float distancia = Vector2.Distance(new Vector2(aeroporto.transform.position.x,aeroporto.transform.position.z),
			                              new Vector2(aircraft.transform.position.x,aircraft.transform.position.z));
			if(distancia < menorDistancia){
				aeroporto.SetActive(true);
			}else{
				aeroporto.SetActive(false);
			}
		}						        
	}
}
