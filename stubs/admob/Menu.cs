// Stand-in for the ad plug-in (component Menu on publicidadadmob): it shows no ads, it only says what it was asked to do.
using UnityEngine;

[System.Serializable]
public class Menu : MonoBehaviour {
	
	public void  MuestraCompleto (  )  {
		Debug.Log("ad: full-screen ad shown");
	}
	
	public void  OcultaTodos (  )  {
		Debug.Log("ad: all ads hidden");
	}
}
