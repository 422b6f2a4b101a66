using UnityEngine;

public class FacebookManager : MonoBehaviour {

	
	/// <summary>
	/// Static, so it is shared by every instance and readable without one.
	/// </summary>
	public static string facebookstatus;
	// Use this for initialization
	void Start () {
	}
	
	public static void changeStatus(string status) 
	{
		
	}
}
