/*
 * Aims and fires weapons at whatever a ray from the main camera through the mouse hits within 250
 * units. While the button is held, each weapon object found in the scene is turned toward the hit
 * point. A press outside the play area is ignored, and in mode 0 a press on a Zombie-tagged object
 * sends Reanima instead. A release fires once the cooldown is clear. Rifles spend Balas and reload
 * to 30, while LanzaLLamas spends Gasolina.
 */
using UnityEngine;

[System.Serializable]
public class RayCast : MonoBehaviour {
	public GameObject zombie;
	public GameObject blood;
	public GameObject Vomito;
	public GameObject bloodWound;
	public GameObject Boca;
	private int Cuenta;
	public AudioClip Ruido;
	private int CuentaCabeza;
	private int NumeroVomitos;
	private int NumeroSangre;
	private bool Pulsado;
	/// <summary>
	/// Mode 0 only revives the zombie on click and never fires; any other value fires.
	/// </summary>
	private int ObjetoActual = 2;
	private RaycastHit hit;
	/// <summary>
	/// Time of the last shot, where 0 means ready to fire; Update clears it once TRecarga seconds
	/// have passed.
	/// </summary>
	private float TDisp;
	public Canvas CanvasObj;
	private float TRecarga = .15F;
	private int Gasolina;
	public GameObject Menu;
	public UnityEngine.UI.Text infoGasolina;
	public UnityEngine.UI.Text infoBalas;
	private int Balas = 30;
	/// <summary>
	/// Set to 5 as a reload-pending flag so an empty weapon requests only one reload until
	/// YaRecargado clears it.
	/// </summary>
	private float TRecargando;
	
	public void  SetObjeto ( int cual   )  {
		ObjetoActual = cual;
	}
	
	public void  VomitaYa (  )  {
		// Parented to Boca so the vomit follows the mouth as it moves.
		GameObject Vom = ( GameObject )Instantiate(Vomito,Boca.transform.position,Boca.transform.rotation);
		Vom.transform.parent = Boca.transform;
		audio.PlayOneShot(Ruido);
	}
	
	public void  RecibeGasolina ( int cuan   )  {
		Gasolina += cuan;
		infoGasolina.text = Gasolina.ToString();
	}
	
	public void  BajaSangre (  )  {
		Debug.Log("baja sangre");
		NumeroSangre--;
		// Counts never go below zero, even on extra calls.
		if(NumeroSangre < 0)
		NumeroSangre = 0;
	}
	
	public void  BajaVomito (  )  {
		Debug.Log("baja vomito");
		NumeroVomitos--;
		if(NumeroVomitos < 0)
		NumeroVomitos = 0;
	}
	
	public void  Reinicia (  )  {
		CuentaCabeza = 0;
		Cuenta = 0;
		NumeroVomitos = 0;
		NumeroSangre = 0;
	}
	
	public void  Start (  )  {
		// A missing "Musica" key reads as 0, so audio starts muted.
		if(PlayerPrefs.GetInt("Musica") == 1)
		audio.mute = false;
		else
		audio.mute = true;
	}
	
	public void  Update (  )  {
		// For example, with TRecarga 0.1 and a shot at 10.0, at 10.15 the elapsed 0.15 exceeds 0.1
		// and firing is allowed again.
		if(TDisp > 0)
		if(Time.time - TDisp > TRecarga)
		TDisp = 0;
		
		if(Pulsado)
		if(Input.mousePosition.y >= Screen.height/5)
		{
			TRecarga = .1F;
			camera.nearClipPlane = .01F;
			bool Apunta = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit,250);
			if(Apunta)
			{
				if(GameObject.Find("M4A1"))
				GameObject.Find("M4A1").GetComponent("rifleasalto").SendMessage("OrientaArma",hit.point);
				if(GameObject.Find("LanzaLLamas"))
				GameObject.Find("LanzaLLamas").GetComponent("lanzallamas").SendMessage("OrientaArma",hit.point);
				if(GameObject.Find("Ak-47"))
				GameObject.Find("Ak-47").GetComponent("rifleasalto").SendMessage("OrientaArma",hit.point);
			}
			// Arco replaces the values above with a one-second cooldown and a nearer clip of 0.2.
			if(GameObject.Find("Arco"))
			{
				if(Apunta)
				GameObject.Find("Arco").GetComponent("rifleasalto").SendMessage("OrientaArma",hit.point);
				TRecarga = 1;
				camera.nearClipPlane = .2F;
			}
		}
		
		if(Input.GetMouseButtonDown(0) )
		{
	
			if(!CanvasObj.active)
				return;
			
			if(Menu.active)
				return;
			// The left and right tenths of the screen are excluded as well.
			if(Input.mousePosition.x < Screen.width/10 )
				return;
			if(GameObject.Find( "zombie" ).GetComponent<Animator>().GetBool( "Die" ))
				return;
			if(Input.mousePosition.y < Screen.height/5 )
				return;
			if(Input.mousePosition.x > 9*Screen.width/10 )
				return;
			
			// In mode 0, a hit returns before Pulsado is set, while a miss falls through to normal
			// aiming.
			if( ObjetoActual == 0)
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit,250))
			{
				if(hit.transform.gameObject.tag == "Zombie")
					GameObject.Find("zombie").GetComponent("Animation_S").SendMessage("Reanima");
				
				return;
			}
			
			// Arco loads an arrow on press and shoots it on release.
			if(GameObject.Find("Arco"))
				GameObject.Find("Arco").GetComponent("rifleasalto").SendMessage("CargaFlecha");
			
			Pulsado = true;
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			if(!CanvasObj.active)
				return;
			
			if(GameObject.Find( "zombie" ).GetComponent<Animator>().GetBool( "Die" ))
				return;
			
			Pulsado = false;
			
			if(Input.mousePosition.y >= Screen.height/5 )
			if(Input.mousePosition.x <= 9*Screen.width/10 )
			if(Input.mousePosition.x >= Screen.width/10 )
			{
				if(Menu.active)
					return;
				
				if( ObjetoActual == 0)
					return;
			
				// Fires only when the cooldown is clear and the ray hits something.
				if(TDisp == 0)
				if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit,250))
				{
				
				if(GameObject.Find("M4A1"))
				if(Balas > 0)
				{
					GameObject.Find("M4_Anim").GetComponent("AnimaDisparo").SendMessage("Dispara");
					GameObject.Find("M4A1").GetComponent("rifleasalto").SendMessage("Dispara",hit.point);
					Balas --;
				}
				else
				if(TRecargando == 0)
				{
					TRecargando = 5;
					GameObject.Find("M4_Anim").GetComponent("AnimaDisparo").SendMessage("Recarga");
					Invoke("YaRecargado",2.5F);
				}
				
				if(GameObject.Find("Ak-47"))
				if(Balas > 0)
				{
					GameObject.Find("AK47_Anim").GetComponent("AnimaDisparo").SendMessage("Dispara");
					GameObject.Find("Ak-47").GetComponent("rifleasalto").SendMessage("Dispara",hit.point);
					Balas --;
				}
				else
				if(TRecargando == 0)
				{
					TRecargando = 5;
					GameObject.Find("AK47_Anim").GetComponent("AnimaDisparo").SendMessage("Recarga");
					Invoke("YaRecargado",2.5F);
				}
				
				if(GameObject.Find("Arco"))
				GameObject.Find("Arco").GetComponent("rifleasalto").SendMessage("Dispara",hit.point);
				
				if(GameObject.Find("LanzaLLamas"))
				{
					if(Gasolina > 0)
					{
						GameObject.Find("LanzaLLamas").GetComponent("lanzallamas").SendMessage("Dispara");
						Gasolina --;
						infoGasolina.text = Gasolina.ToString();
					}
				}
				else
				TDisp = Time.time;
				}
				
				// Refreshed on every release inside the play area, even when no shot was made.
				infoBalas.text = Balas.ToString();
			}
		}
	}
	
	public void  YaRecargado (  )  {
		TRecargando = 0;
		Balas = 30;
		infoBalas.text = Balas.ToString();
	}
	
	public void  OnGUI (  )  {
	}
	
	public void  Main (  )  {
	}
}
