/*
 * Turns a weapon toward a point. On firing it casts a ray toward it within 250 units and passes
 * any Zombie-tagged hit to the zombie's Animation_S as Recibe. Only an instance with Flecha set
 * shows or hides an arrow.
 */
using UnityEngine;

[System.Serializable]
public class rifleasalto : MonoBehaviour {
	public GameObject Flecha;
	private RaycastHit hit;
	
	public void  OrientaArma ( Vector3 punto   )  {
		transform.rotation = Quaternion.LookRotation(punto - transform.position);
	}
	
	/// <summary>
	/// Only the bow has an arrow to show.
	/// </summary>
	public void  CargaFlecha (  )  {
		if(Flecha)
		Flecha.SetActive(true);
	}
	
	public void  Dispara ( Vector3 punto   )  {
		if(Flecha)
		Flecha.SetActive(false);
		
		if(Physics.Raycast(new Ray(transform.position,punto - transform.position),out hit,250))
		if(hit.transform.gameObject.tag == "Zombie")
		GameObject.Find("zombie").GetComponent("Animation_S").SendMessage("Recibe",hit);
	}
}
