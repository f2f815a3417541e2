/*
 * Aims the flamethrower at the point given. Dispara later casts a ray toward that stored point and
 * tells the zombie's Animation_S to burn if the ray meets a Zombie-tagged collider.
 */
using UnityEngine;

[System.Serializable]
public class lanzallamas : MonoBehaviour {
	private Vector3 Apunta;
	private RaycastHit hit;
	
	public void  OrientaArma ( Vector3 punto   )  {
		Apunta = punto;
		transform.rotation = Quaternion.LookRotation(punto - transform.position);
	}
	
	public void  Dispara (  )  {
		if(Physics.Raycast(new Ray(transform.position,Apunta - transform.position),out hit,250))
		if(hit.transform.gameObject.tag == "Zombie")
		GameObject.Find("zombie").GetComponent("Animation_S").SendMessage("Mequemo");
	}
}
