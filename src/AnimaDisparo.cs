using UnityEngine;

[System.Serializable]
public class AnimaDisparo : MonoBehaviour {
	
	public void  Dispara (  )  {
		StartCoroutine_Auto(Anima("Shoot",.2F));
	}
	
	public void  Recarga (  )  {
		StartCoroutine_Auto(Anima("Recarga",2.5F));
	}
	
	/// <summary>
	/// Holds the weapon model's animation flag for as long as the shot or the reload lasts.
	/// </summary>
	public System.Collections.IEnumerator Anima ( string estado, float segundos   )  {
		Animator anim = gameObject.GetComponent<Animator>();
		anim.SetBool(estado,true);
		yield return new WaitForSeconds(segundos);
		anim.SetBool(estado,false);
	}
}
