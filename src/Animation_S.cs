/*
 * Drives a player-controlled zombie that walks to right-clicked points, takes hits, bleeds,
 * vomits, loses limbs, burns, eats, dies and is revived, while keeping a score shown on screen.
 * Update reads input and advances every timed effect; the other public methods are entry points
 * invoked from elsewhere, by message or directly. Timed effects share one pattern: a float field
 * is 0 while idle and holds Time.time once the effect starts, and Update compares the elapsed time
 * against a limit to end it. Energy is held both as Vida (0–1000) and as BarraEnergia.size (0–1);
 * some paths change only the bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


[System.Serializable]
public class Animation_S : MonoBehaviour {
	public  UnityEngine.GameObject blood;
	public  UnityEngine.GameObject Vomito;
	public  UnityEngine.GameObject bloodWound;
	public  UnityEngine.GameObject Boca;
	public  UnityEngine.AudioClip RuidoPota;
	private  UnityEngine.Component[] myComponents;
	private  bool isDead;
	public  UnityEngine.Animator anim;
	public  UnityEngine.NavMeshAgent Navega;
	private  UnityEngine.Vector3 Destino;
	public  UnityEngine.GameObject Ardo;
	public  UnityEngine.GameObject Rayos;
	/// <summary>
	/// Time.time when Reanima started a lightning round, 0 when no round is running.
	/// </summary>
	private  float TiempoRayos;
	/// <summary>
	/// Completed lightning rounds; Update calls Revive when a round ends and this exceeds 3, so on
	/// the fourth.
	/// </summary>
	private  float GolpeAnima;
	public  UnityEngine.ParticleEmitter Humo;
	private  float THumo;
	public  UnityEngine.UI.Scrollbar BarraEnergia;
	public  UnityEngine.UI.Text NombreRotul;
	private  UnityEngine.Vector3 Refugio;
	private  bool Atacando;
	/// <summary>
	/// Time.time when burning started, 0 while not burning.
	/// </summary>
	private  float TArde;
	/// <summary>
	/// Hash of the walking state, used by Revive to cross-fade back into walking.
	/// </summary>
	private  int andaState = Animator.StringToHash("Base Layer.Anda");
	/// <summary>
	/// Quality level index cycled by SetQuality through 0–5.
	/// </summary>
	private  int Calidad;
	private  int CuentaCabeza;
	/// <summary>
	/// Live vomit count, raised by VomitaYa and lowered by BajaVomito; VomitaYa uses it as a cap.
	/// </summary>
	private  int NumeroVomitos;
	/// <summary>
	/// Blood splatter count, raised in Recibe and lowered by BajaSangre; Recibe spawns no blood
	/// once it reaches 3.
	/// </summary>
	private  int NumeroSangre;
	public  UnityEngine.GameObject Spider;
	public  UnityEngine.GameObject ManoIzq;
	public  UnityEngine.GameObject ManoDer;
	public  UnityEngine.GameObject AntebrazoIzq;
	public  UnityEngine.GameObject AntebrazoDer;
	public  UnityEngine.GameObject BrazoDer;
	public  UnityEngine.AudioClip RuidoImpacto;
	public  UnityEngine.AudioClip RuidoAtaca;
	public  UnityEngine.AudioClip RuidoRevive;
	public  UnityEngine.AudioClip RuidoAleatorio;
	public  UnityEngine.AudioClip RuidoCaida;
	public  UnityEngine.AudioClip RuidoBoton;
	public  UnityEngine.AudioClip RuidoAgua;
	public  UnityEngine.Canvas CanvasObj;
	private  bool Sonando;
	public  UnityEngine.UI.Text Puntos;
	/// <summary>
	/// Score kept as a float so the 0.2 per hit from Recibe adds up; it is floored for display and
	/// saving.
	/// </summary>
	private  float iPuntos;
	public  UnityEngine.GameObject CuboComida;
	/// <summary>
	/// Time.time when eating began, 0 while not eating; Come and Reanima refuse to act while it is
	/// set.
	/// </summary>
	private  float Comiendo;
	public  UnityEngine.ParticleSystem Borbotea;
	/// <summary>
	/// Bar size Revive restores to; eating resets it to 1.
	/// </summary>
	private  float TopeVida = 1;
	/// <summary>
	/// Remaining uses of Come, loaded from PlayerPrefs in FijaComplementos, where a missing key
	/// gives 0.
	/// </summary>
	private  int Cerebros = 2;
	public  UnityEngine.GameObject PanelInfo;
	public  UnityEngine.UI.Text TextoInfo;
	/// <summary>
	/// Index into FrasesMsg chosen in Awake.
	/// </summary>
	private  int idioma = 1;
	public  UnityEngine.GameObject PanelLoading;
	private  UnityEngine.Vector3 PosInicial;
	public  float Vida = 1000;
	[System.NonSerialized]
	public static bool Muerto;
	public  UnityEngine.GameObject[] Complementos;
	/// <summary>
	/// Death messages indexed by idioma, in the order Awake assigns: 0 Spanish, 1 English, 2
	/// French, 3 German, 4 Russian, 5 Polish, 6 Portuguese, 7 Italian, 8 Japanese.
	/// </summary>
	private  string[] FrasesMsg = new string[] {
		"Los zombis te han matado. Pulsa para reintentar.",
		"The zombies killed you. Press to retry.",
		"Les zombies vous ont tué. Cliquez pour réessayer.",
		"Die Zombies Sie haben getötet. Klicken Sie erneut zu versuchen.",
		"Зомби вы убили. Нажмите, чтобы повторить попытку.",
		"Zombie zabiłeś. Kliknij, aby ponowić próbę.",
		"Os zumbis que você matou. Clique para tentar novamente..",
		"Gli zombie si hanno ucciso. Fare clic per riprovare.",
		"あなたが殺したゾンビ。再試行する場合にクリックします。"
	};
	public  UnityEngine.GameObject PanelToca;
	public virtual void OnTriggerEnter(Collider other) {
		Debug.Log(other.gameObject.name);
	}
	
	public virtual void Awake() {
		idioma = 1;
		// Catalan and Basque share the Spanish text; Dutch and every unlisted language fall back
		// to English (1).
		if (Application.systemLanguage == SystemLanguage.English) idioma = 1; else if (Application.systemLanguage == SystemLanguage.Spanish) idioma = 0; else if (Application.systemLanguage == SystemLanguage.Catalan) idioma = 0; else if (Application.systemLanguage == SystemLanguage.Basque) idioma = 0; else if (Application.systemLanguage == SystemLanguage.French) idioma = 2; else if (Application.systemLanguage == SystemLanguage.Dutch) idioma = 1; else if (Application.systemLanguage == SystemLanguage.German) idioma = 3; else if (Application.systemLanguage == SystemLanguage.Russian) idioma = 4; else if (Application.systemLanguage == SystemLanguage.Polish) idioma = 5; else if (Application.systemLanguage == SystemLanguage.Portuguese) idioma = 6; else if (Application.systemLanguage == SystemLanguage.Italian) idioma = 7; else if (Application.systemLanguage == SystemLanguage.Japanese) idioma = 8; else idioma = 1;
	}
	
	public virtual void Start() {
		FijaComplementos();
		PosInicial = transform.position;
		// GameObject.Find returns null when no active object has that name, so reading transform
		// here throws if the scene lacks it.
		Refugio = GameObject.Find("Cube1").transform.position;
		BarraEnergia.size = 1;
		anim.SetBool("Ataca", false);
		anim.SetBool("Anda", false);
		anim.SetBool("Shoot", false);
		isDead = false;
		NombreRotul.text = PlayerPrefs.GetString("Nombre");
		if (NombreRotul.text == "123481kj") NombreRotul.text = "Zombie";
		anim.SetIKRotationWeight(AvatarIKGoal.LeftFoot, 0.5f);
		PanelToca.SetActive(false);
		Vida = 1000;
		// Maps Vida onto the bar's 0–1 range, e.g. 1000 gives 1 and 250 gives 0.25.
		BarraEnergia.size = Vida / 1000f;
		Muerto = false;
		anim.SetBool("Die", false);
		iPuntos = 0;
	}
	
	/// <summary>
	/// Hides every accessory, then enables at most one per stored category. Glasses number y uses
	/// slot y-1, hat number y uses slot y+2 (hat 2 gives slot 4), dagger uses slot 6 and nose slot
	/// 7, so those two need an array of at least 8. Also resets the score and reloads the brain
	/// count.
	/// </summary>
	public virtual void FijaComplementos() {
		// Empty slots are skipped here and before each enable below.
		for (int x = 0; x < Complementos.Length; x++) if (Complementos[x]) Complementos[x].SetActive(false);
		int y;
		if (PlayerPrefs.HasKey("Gafas")) {
			y = PlayerPrefs.GetInt("GafaActual");
			if (y > 0) {
				Debug.Log("gafa actual: " + y);
				if (Complementos[y - 1]) Complementos[y - 1].SetActive(true);
			}
		}
		y = 0;
		if (PlayerPrefs.HasKey("Sombreros")) {
			y = PlayerPrefs.GetInt("SombreroActual");
			if (y > 0) {
				Debug.Log("actual: " + y);
				if (Complementos[y + 2]) Complementos[y + 2].SetActive(true);
			}
		}
		y = 0;
		if (PlayerPrefs.HasKey("Dagas")) {
			y = PlayerPrefs.GetInt("DagaActual");
			if (y > 0) {
				if (Complementos[6]) Complementos[6].SetActive(true);
			}
		}
		y = 0;
		if (PlayerPrefs.HasKey("Nariz")) {
			y = PlayerPrefs.GetInt("NarizActual");
			if (y > 0) {
				if (Complementos[7]) Complementos[7].SetActive(true);
			}
		}
		iPuntos = 0;
		Cerebros = PlayerPrefs.GetInt("Cerebros");
	}
	
	public virtual void Reinicia() {
		// Reloads the current scene, which resets every field through Awake and Start.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public virtual void FixedUpdate() {
		Puntos.text = Mathf.FloorToInt(iPuntos).ToString();
		// While dead, any drift beyond 3 units from the start position snaps the body back.
		if (isDead) if (!(Vector3.Distance(transform.position, PosInicial) <= 3)) transform.position = PosInicial;
		if (CanvasObj.active && Input.GetKeyDown(KeyCode.Escape)) Retorna();
	}
	
	/// <summary>
	/// Saves the floored score under "puntos", messages the object named "publicidadadmob", then
	/// shows the loading panel while SaleYa waits 1.5 s and loads the "inicio" scene.
	/// </summary>
	public virtual void Retorna() {
		audio.PlayOneShot(RuidoAtaca);
		PanelLoading.SetActive(true);
		PlayerPrefs.SetInt("puntos", Mathf.FloorToInt(iPuntos));
		PlayerPrefs.Save();
		GameObject.Find("publicidadadmob").GetComponent("Menu").SendMessage("MuestraCompleto");
		GameObject.Find("publicidadadmob").GetComponent("Menu").SendMessage("OcultaTodos");
		StartCoroutine_Auto(SaleYa());
	}
	
	public virtual System.Collections.IEnumerator SaleYa() {
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("inicio");
	}
	
	public virtual void BajaSangre() {
		Debug.Log("baja sangre");
		NumeroSangre--;
	}
	
	public virtual void BajaVomito() {
		Debug.Log("baja vomito");
		NumeroVomitos--;
	}
	
	public virtual void VomitaYa() {
		// Spawns only while 2 or fewer are counted, so at most 3 exist at once unless BajaVomito
		// lowers the count.
		if (NumeroVomitos > 2) return;
		GameObject thisVomit = (GameObject) Instantiate(Vomito, Boca.transform.position, Boca.transform.rotation);
		// Parenting to the mouth makes the effect follow the head.
		thisVomit.transform.parent = Boca.transform;
		audio.PlayOneShot(RuidoPota);
		NumeroVomitos++;
	}
	
	public virtual void SetQuality() {
		Calidad++;
		// Wraps after 5, so calls give 1, 2, 3, 4, 5, 0, 1 and so on.
		if (Calidad > 5) Calidad = 0;
		QualitySettings.SetQualityLevel(Calidad, true);
	}
	
	/// <summary>
	/// Starts one lightning round with smoke; only allowed while the canvas is shown and not
	/// eating. Update keeps the body in the dead pose for 2 s and counts the round.
	/// </summary>
	public virtual void Reanima() {
		if (!CanvasObj.active) return;
		if (!(Comiendo <= 0)) return;
		Rayos.SetActive(true);
		TiempoRayos = Time.time;
		Humo.emit = true;
		THumo = Time.time;
	}
	
	public virtual void OnCollisionEnter(Collision obj) {
		Debug.Log(obj.gameObject.name);
	}
	
	public virtual void PonReposo() {
		anim.SetBool("Anda", false);
		anim.SetBool("Ataca", false);
		anim.SetBool("Impacto", false);
		anim.SetFloat("Direction", 0);
		anim.SetBool("Die", false);
		anim.SetBool("Impacto2", false);
	}
	
	/// <summary>
	/// Plays the attack animation for 0.8 s and the attack sound only if Atacando was set; after
	/// another 1 s it clears Atacando and walks back toward Refugio.
	/// </summary>
	public virtual System.Collections.IEnumerator attack() {
		anim.SetBool("Anda", false);
		anim.SetBool("Ataca", true);
		yield return new WaitForSeconds(0.8f);
		anim.SetBool("Ataca", false);
		if (Atacando) audio.PlayOneShot(RuidoAtaca);
		Atacando = false;
		yield return new WaitForSeconds(1);
		anim.SetBool("Anda", true);
		Navega.enabled = true;
		Navega.destination = Refugio;
		Destino = Refugio;
	}
	
	public virtual void SpiderGris(int pt) {
		iPuntos += pt;
	}
	
	/// <summary>
	/// Flashes the hit panel for 0.1 s through CancelaPanel and clamps the score at 0, e.g. 3 minus
	/// 5 gives 0.
	/// </summary>
	public virtual void QuitaPuntos(int pt) {
		PanelToca.SetActive(true);
		Invoke("CancelaPanel", 0.1f);
		iPuntos -= pt;
		if (!(iPuntos >= 0)) iPuntos = 0;
	}
	
	/// <summary>
	/// Damage on the 0–1000 scale: below 1 clamps to 0 and calls Muere; otherwise the bar follows,
	/// e.g. 1000 minus 250 gives 0.75.
	/// </summary>
	public virtual void QuitaVida(int pt) {
		if (Muerto) return;
		PanelToca.SetActive(true);
		Invoke("CancelaPanel", 0.1f);
		Vida -= pt;
		if (!(Vida >= 1)) {
			Vida = 0;
			anim.SetBool("Die", true);
			Muere();
		}
		BarraEnergia.size = Vida / 1000f;
	}
	
	public virtual void CancelaPanel() {
		PanelToca.SetActive(false);
	}
	
	/// <summary>
	/// Handles one raycast hit as a coroutine: scores 0.2, takes energy, may sever a limb, spawns
	/// blood and, if the zombie was moving, plays a short stagger before picking a new direction.
	/// </summary>
	public virtual System.Collections.IEnumerator Recibe(RaycastHit hit) {
		// Dead bodies still play the impact sound but score nothing.
		audio.PlayOneShot(RuidoImpacto);
		if (isDead) yield break;
		iPuntos += 0.2f;
		float resta = 0.02f;
		// Head hits cost 0.2 energy instead of 0.02. The second head hit vomits; the fifth resets
		// the count and vomits again only if fewer than 2 vomits are live.
		if (hit.transform.gameObject.name == "Bip01 Head") {
			resta = 0.2f;
			CuentaCabeza++;
			if (CuentaCabeza == 2) VomitaYa();
			if (CuentaCabeza > 4) {
				CuentaCabeza = 0;
				if (NumeroVomitos < 2) VomitaYa();
			}
		}
		Debug.Log(hit.transform.gameObject.name);
		GameObject limbObject;
		// A severed part is spawned unparented and tagged "Floor", its collider is disabled, and
		// the matching mesh is hidden.
		if (hit.transform.gameObject.name == "Bip01 L Hand") {
			hit.transform.gameObject.GetComponent("CapsuleCollider").active = false;
			limbObject = (GameObject) Instantiate(ManoIzq, hit.transform.position, hit.transform.rotation);
			limbObject.transform.parent = null;
			limbObject.tag = "Floor";
			if (GameObject.Find("mesh_L_Hand")) GameObject.Find("mesh_L_Hand").SetActive(false);
		}
		if (hit.transform.gameObject.name == "Bip01 R Hand") {
			hit.transform.gameObject.GetComponent("CapsuleCollider").active = false;
			limbObject = (GameObject) Instantiate(ManoDer, hit.transform.position, hit.transform.rotation);
			limbObject.transform.parent = null;
			limbObject.tag = "Floor";
			if (GameObject.Find("mesh_R_Hand")) GameObject.Find("mesh_R_Hand").SetActive(false);
		}
		// GameObject.Find only returns active objects, so a forearm can come off only after its
		// hand mesh has been hidden; the upper arm likewise waits for the right forearm.
		if (hit.transform.gameObject.name == "Bip01 L Forearm" && !GameObject.Find("mesh_L_Hand")) {
			hit.transform.gameObject.GetComponent("CapsuleCollider").active = false;
			limbObject = (GameObject) Instantiate(AntebrazoIzq, hit.transform.position, hit.transform.rotation);
			limbObject.transform.parent = null;
			limbObject.tag = "Floor";
			if (GameObject.Find("mesh_L_Forearm")) GameObject.Find("mesh_L_Forearm").SetActive(false);
		}
		if (hit.transform.gameObject.name == "Bip01 R Forearm" && !GameObject.Find("mesh_R_Hand")) {
			hit.transform.gameObject.GetComponent("CapsuleCollider").active = false;
			limbObject = (GameObject) Instantiate(AntebrazoDer, hit.transform.position, hit.transform.rotation);
			limbObject.transform.parent = null;
			limbObject.tag = "Floor";
			iPuntos += 1;
			if (GameObject.Find("mesh_R_Forearm")) GameObject.Find("mesh_R_Forearm").SetActive(false);
		}
		if (hit.transform.gameObject.name == "Bip01 R UpperArm" && !GameObject.Find("mesh_R_Forearm")) {
			hit.transform.gameObject.GetComponent("CapsuleCollider").active = false;
			limbObject = (GameObject) Instantiate(BrazoDer, hit.transform.position, hit.transform.rotation);
			limbObject.transform.parent = null;
			limbObject.tag = "Floor";
			iPuntos += 1;
			if (GameObject.Find("mesh_R_UpperArm")) GameObject.Find("mesh_R_UpperArm").SetActive(false);
		}
		// Reads the bar directly, e.g. at 0.3 a head hit leaves 0.1, while at 0.03 a body hit
		// leaves 0.01, which is below 0.02 and kills.
		float energia = BarraEnergia.size;
		energia -= resta;
		if (!(energia >= 0.02f)) {
			energia = 0;
			VomitaYa();
			Muere();
			yield break;
		}
		BarraEnergia.size = energia;
		// The wound effect is destroyed after 2 s; the splatter is counted and parented to the hit
		// bone.
		if (NumeroSangre < 3) {
			GameObject bloody = (GameObject) Instantiate(blood, hit.point, Quaternion.LookRotation(hit.normal));
			bloody.transform.parent = hit.transform;
			GameObject bloodyWound = (GameObject) Instantiate(bloodWound, hit.transform.position, bloody.transform.rotation);
			bloodyWound.transform.parent = hit.transform;
			bloodyWound.transform.Translate(Vector3.forward * 0.2f);
			Quaternion woundRotation = bloodyWound.transform.rotation;
			// Overwrites the rotation from LookRotation with a fixed one.
			woundRotation.eulerAngles = new Vector3(180, 180, 0);
			bloodyWound.transform.rotation = woundRotation;
			Destroy(bloodyWound, 2);
			NumeroSangre++;
		}
		// When standing still (Direction 0) there is no stagger; only the impact flag is cleared.
		if (anim.GetFloat("Direction") == 0) {
			Debug.Log("recibe, retorno...");
			anim.SetBool("Impacto", false);
			yield break;
		}
		Navega.enabled = false;
		anim.SetBool("Anda", false);
		anim.SetFloat("Direction", 0);
		// Neck hits use the second impact animation; each flag is pulsed for 0.1 s so the animator
		// sees it once.
		if (hit.transform.gameObject.name == "Neck1") {
			anim.SetBool("Impacto2", true);
			yield return new WaitForSeconds(0.1f);
			anim.SetBool("Impacto2", false);
		} else {
			anim.SetBool("Impacto", true);
			yield return new WaitForSeconds(0.1f);
			anim.SetBool("Impacto", false);
		}
		yield return new WaitForSeconds(0.1f);
		// Random.Range with ints returns 0 to 5, so 4 or 5 (2 in 6) gives Direction 1 and anything
		// else gives -1.
		if (Random.Range(0, 6) > 3) anim.SetFloat("Direction", 1); else anim.SetFloat("Direction", -1);
		Navega.enabled = true;
	}
	
	/// <summary>
	/// Adds a reward and saves the score at once.
	/// </summary>
	public virtual void VideoVisto(int cuan) {
		iPuntos += cuan;
		PlayerPrefs.SetInt("puntos", Mathf.FloorToInt(iPuntos));
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// The button sound plays even when the request is refused. With brains left it stops the
	/// agent, starts the eating animation and stamps Comiendo.
	/// </summary>
	public virtual void Come() {
		audio.PlayOneShot(RuidoBoton);
		if (!(Comiendo <= 0)) return;
		if (isDead) return;
		if (Cerebros < 1) Cerebros = 0; else {
			Navega.enabled = false;
			anim.SetBool("Anda", false);
			anim.SetFloat("Direction", 0);
			anim.SetBool("Come", true);
			Comiendo = Time.time;
			StartCoroutine_Auto(MuestraCubo());
		}
	}
	
	/// <summary>
	/// After 0.7 s shows the food, restamps Comiendo so Update's 4 s limit counts from here, and
	/// spends one brain, never going below 0.
	/// </summary>
	public virtual System.Collections.IEnumerator MuestraCubo() {
		Borbotea.enableEmission = true;
		yield return new WaitForSeconds(0.7f);
		audio.PlayOneShot(RuidoAgua);
		CuboComida.SetActive(true);
		Comiendo = Time.time;
		Cerebros--;
		if (Cerebros < 0) Cerebros = 0;
	}
	
	/// <summary>
	/// The bar is zeroed on every call, but the rest runs once because isDead guards it; Revive or
	/// a lightning round clears isDead.
	/// </summary>
	public virtual void Muere() {
		BarraEnergia.size = 0;
		if (isDead) return;
		isDead = true;
		anim.SetFloat("Direction", 0);
		Navega.enabled = false;
		StartCoroutine_Auto(AnimaMuerte());
		audio.PlayOneShot(RuidoCaida);
		MuestraMsg(FrasesMsg[idioma]);
		GameObject.Find("publicidadadmob").GetComponent("Menu").SendMessage("MuestraCompleto");
	}
	
	/// <summary>
	/// Pulses Die for 0.3 s, then holds Muerte1 until Revive clears it.
	/// </summary>
	public virtual System.Collections.IEnumerator AnimaMuerte() {
		anim.SetBool("Die", true);
		yield return new WaitForSeconds(0.3f);
		anim.SetBool("Die", false);
		yield return new WaitForSeconds(0.1f);
		anim.SetBool("Muerte1", true);
	}
	
	/// <summary>
	/// Restores Vida to 1000 and the bar to TopeVida, messages the "RayCast" component on "Main
	/// Camera", turns smoke on for Update to stop after 5 s, and resumes walking.
	/// </summary>
	public virtual void Revive() {
		audio.PlayOneShot(RuidoRevive);
		Vida = 1000;
		BarraEnergia.size = TopeVida;
		GameObject.Find("Main Camera").GetComponent("RayCast").SendMessage("VomitaYa");
		anim.SetFloat("Direction", 1);
		anim.CrossFade(andaState, 2f);
		GameObject.Find("Main Camera").GetComponent("RayCast").SendMessage("Reinicia");
		anim.SetBool("Impacto2", false);
		Humo.emit = true;
		THumo = Time.time;
		isDead = false;
		Navega.enabled = true;
		anim.SetBool("Muerte1", false);
	}
	
	/// <summary>
	/// Ignored while already burning; otherwise starts the 10 s burn and, if alive, walks toward
	/// Refugio.
	/// </summary>
	public virtual void Mequemo() {
		if (!(TArde <= 0)) return;
		anim.SetFloat("Direction", 0);
		Ardo.SetActive(true);
		TArde = Time.time;
		if (isDead) return;
		Navega.enabled = true;
		anim.SetBool("Anda", true);
		Navega.destination = Refugio;
		Destino = Refugio;
	}
	
	public virtual System.Collections.IEnumerator Ardiendo() {
		anim.SetBool("Impacto2", true);
		anim.SetBool("Anda", false);
		Ardo.SetActive(true);
		anim.SetFloat("Direction", 0);
		yield return new WaitForSeconds(0.2f);
		anim.SetBool("Impacto2", false);
	}
	
	public virtual void Update() {
		// Eating ends 4 s after the stamp and restores full energy.
		if (!(Comiendo <= 0) && !(Time.time - Comiendo <= 4f)) {
			CuboComida.SetActive(false);
			Comiendo = 0;
			anim.SetBool("Come", false);
			anim.SetFloat("Direction", 1);
			TopeVida = 1;
			Vida = 1000;
			BarraEnergia.size = 1;
		}
		// Floor of time mod 15 is 0 during seconds 15–16, 30–31 and so on; the 2 s check skips the
		// first window, and Sonando limits each window to one sound and one spawned spider.
		if (!(Time.timeSinceLevelLoad <= 2) && Mathf.FloorToInt(Time.timeSinceLevelLoad % 15) == 0) {
			if (!Sonando) {
				audio.pitch = Random.Range(0.5f, 1.2f);
				audio.PlayOneShot(RuidoAleatorio);
				Sonando = true;
				GameObject t = (GameObject) Instantiate(Spider, new Vector3(-1.42f, 0, 9.67f), transform.rotation);
				t.transform.Rotate(0, 0.1f, 0);
				t.name = "SpiderGris";
			}
		} else {
			// Outside a window the flag clears and pitch returns to 1.
			Sonando = false;
			audio.pitch = 1;
		}
		if (Atacando) if (!(Vector3.Distance(Destino, transform.position) >= 1.5f)) {
			StartCoroutine_Auto(attack());
			Debug.Log("Ataca...");
		}
		if (Humo.emit) if (!(THumo <= 0) && !(Time.time - THumo <= 5)) {
			THumo = 0;
			Humo.emit = false;
		}
		// While a round runs the body is held dead. After 2 s the round ends; the fourth completed
		// round revives it.
		if (!(TiempoRayos <= 0)) {
			anim.SetBool("Die", true);
			isDead = true;
			if (!(Time.time - TiempoRayos <= 2)) {
				TiempoRayos = 0;
				Rayos.SetActive(false);
				anim.SetBool("Die", false);
				GolpeAnima += 1;
				if (!(GolpeAnima <= 3)) {
					GolpeAnima = 0;
					Revive();
				}
			}
		}
		// Within 0.8 units of the destination while not attacking, walking stops and the agent is
		// toggled off and on.
		if (!Atacando) if (!(Vector3.Distance(Destino, transform.position) >= 0.8f)) {
			Navega.enabled = false;
			anim.SetBool("Anda", false);
			anim.SetFloat("Direction", 1);
			Navega.enabled = true;
		}
		if (!(TArde <= 0)) {
			// Burning drains 0.05 of the bar per second, so a full 10 s burn takes a full bar down
			// to 0.5; below 0.02 a living zombie vomits and dies.
			BarraEnergia.size = BarraEnergia.size - (Time.deltaTime * 0.05f);
			if (!(BarraEnergia.size >= 0.02f)) if (!isDead) {
				VomitaYa();
				Muere();
				return;
			}
			if (!(Time.time - TArde <= 10)) {
				TArde = 0;
				Ardo.SetActive(false);
				anim.SetFloat("Direction", 1);
				anim.SetBool("Anda", false);
			}
		}
		if (Input.GetMouseButtonDown(1)) {
			RaycastHit hit = new RaycastHit();
			// Right-click casts up to 100 units from the camera through the cursor and sends the
			// agent to the hit point.
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100)) {
				anim.SetBool("Anda", true);
				anim.SetFloat("Direction", 0);
				Navega.enabled = true;
				Navega.destination = hit.point;
				Destino = hit.point;
			}
		}
		if (Input.GetKeyDown(KeyCode.F)) StartCoroutine_Auto(attack());
	}
	
	public virtual void MuestraMsg(string info) {
		PanelInfo.SetActive(true);
		TextoInfo.text = info;
	}
}
