/*
 * Slows the particle start speed each frame and then stops emission and destroys the object 1.8
 * seconds later. While emission is still on at that point, the zombie is sent BajaSangre or
 * BajaVomito, chosen by the object's tag.
 */
using UnityEngine;

[System.Serializable]
public class stopLeak : MonoBehaviour {
	public ParticleSystem particleSys;
	
	public void  Start (  )  {
		particleSys = (ParticleSystem)transform.GetComponent("ParticleSystem");
	}
	
	public void  Update (  )  {
		if(particleSys.startSpeed > 0)
		particleSys.startSpeed -= Time.deltaTime/5;
		else
		{
			if(particleSys.enableEmission == true)
			{
				if(gameObject.tag == "sangre" )
				GameObject.Find("zombie").GetComponent("Animation_S").SendMessage("BajaSangre");
				if(gameObject.tag == "vomito" )
				GameObject.Find("zombie").GetComponent("Animation_S").SendMessage("BajaVomito");
			}
			particleSys.enableEmission = false;
			Destroy(particleSys.gameObject,1.8F );//destroy with delay
		}
	}
	
	public void  Main (  )  {
	}
}
