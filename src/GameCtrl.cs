using UnityEngine;
/**
 * GameCtrl
 * Classe principale che controlla il gioco
 */
public class GameCtrl : MonoBehaviour {

		//istanza statica del singleton
		public static GameCtrl instance;
		//mirini dx e sx
		public GameObject mirinoSx;
		public GameObject mirinoDx;
		//uccello (bersaglio)
		public GameObject bersaglio;
		//gameobject che contiene le cifre sul gameover
		public GameObject cifre;
		//SpriteRender parziale del messaggio Game Over
		public GameObject gameOverGameObject;
		//SpriteRender parziale del messaggio Game Over
		public SpriteRenderer gameOverSpriteRenderer;
		//SpriteRender delle cifre gigantesche per il record
		public SpriteRenderer cifra100;
		public SpriteRenderer cifra10;
		public SpriteRenderer cifra1;
		//SpriteRender per le cartucce
		public SpriteRenderer cartuccia1;
		public SpriteRenderer cartuccia2;
		//Bottoni
		public GameObject btnRestart;
		public GameObject btnMenu;
		public GameObject btnHighScore;
		//cartucce
		public GameObject cartucce;
		//sprite
		public Sprite c0;
		public Sprite c1;
		public Sprite c2;
		public Sprite c3;
		public Sprite c4;
		public Sprite c5;
		public Sprite c6;
		public Sprite c7;
		public Sprite c8;
		public Sprite c9;
		public AudioSource shotAudioSource;
		public AudioSource gameOverAudioSource;
		//ctrl dell'uccello
		private UccelloCtrl uccelloCtrl;
		//pos mirini
		private Vector3 mirinoSxPos;
		private Vector3 mirinoDxPos;
		//record
		private int centri;
		//colpi
		private int colpi;
		//stato di gioco
		private bool gameOver;
		//colori cartucce
		private Color coloreCartuccia;
		private Color coloreCartucciaUsata;
		//particle system
		public ParticleSystem colpitoParticleSystemRed;
		public ParticleSystem colpitoParticleSystemYellow;
		public ParticleSystem colpitoParticleSystemGreen;
		public ParticleSystem colpitoParticleSystemBlu;
		//is pubbliicità visualizzata
		private bool showPubbl = false;
		//id app google
		private static string idApplicazioneLeaderboard = "GOOGLE_CLIENT_ID_PLACEHOLDER";
		//classifica centri
		private static string idClassificaCentri = "LEADERBOARD_ID_PLACEHOLDER";
		/// <summary>
		/// Start sets the singleton but leaves gameOver true, so taps count only after restart() is
		/// called.
		/// </summary>
		void Start () {
				ADMobHelper.getInstance().RequestBanner();
				instance = this;

		
				//salva colore dei componenti grafici
				coloreCartuccia = cartuccia1.color;
				// The used-cartridge colour is the original colour at alpha 0.4.
				coloreCartucciaUsata = cartuccia1.color;
				coloreCartucciaUsata.a = 0.4f;
				uccelloCtrl = bersaglio.GetComponent<UccelloCtrl>(); 
				//salva le posizioni dei mirini
				mirinoDxPos = mirinoDx.transform.position;
				centri = 0;
				caricaFucile();
				gameOver = true;
				//---*** posiziona le cartucce ***---
				float cameraOrtographicSize = Camera.main.orthographicSize;
		        // aspect ratio
		        float screenRatio = cameraOrtographicSize * Camera.main.aspect;
		        //SCARTO FISSO
		        cameraOrtographicSize -= 1.2f;
		        screenRatio -= 1.2f;
                Vector3 cartucciaPos = new Vector3(screenRatio, -cameraOrtographicSize, -0.25f);
                cartucce.transform.position = cartucciaPos;
                //disattiva il messaggio game over
                gameOverSpriteRenderer.enabled = false;
		
		}

		// Update is called once per frame
		void Update () {
				// Taps count only between restart() and gameOverMethod(), and not while the bird
				// is in its hit state.
				if (!gameOver)
				if (!uccelloCtrl.isColpito) {
						if (Input.GetMouseButtonDown (0)) { 
								if (colpi != 0) {
										shotAudioSource.Play();
										// Two shots per load. The first greys cartuccia1, the
										// second cartuccia2. With colpi at 0, taps do nothing.
										if (colpi == 2) {
												cartuccia1.color = coloreCartucciaUsata;
										} else if (colpi == 1) {
												cartuccia2.color = coloreCartucciaUsata;
										}
										colpi--;
										// A hit scores and reloads to two shots.
										if (uccelloCtrl.isVulnerabile ()) {
												uccelloCtrl.colpito ();
												incCentri ();
												caricaFucile ();
										}
								}
						}
				}
		}


		//agg. a fine frame
		void FixedUpdate(){
				// The right sight follows the bird's height until the bird is hit.
				if (!uccelloCtrl.isColpito) {
						//muovi il mirino con il tiro
						mirinoDxPos.y = bersaglio.transform.position.y;
						mirinoDx.transform.position = mirinoDxPos;
				}
				
		}
	
		public void incCentri(){
				colpitoParticleSystemRed.Clear();
				colpitoParticleSystemYellow.Clear();
				colpitoParticleSystemBlu.Clear();
				colpitoParticleSystemGreen.Clear();
				// All four effects move to the bird's position before they play, so the burst
				// appears where the hit landed.
				colpitoParticleSystemRed.transform.position = colpitoParticleSystemGreen.transform.position = colpitoParticleSystemYellow.transform.position = colpitoParticleSystemBlu.transform.position = uccelloCtrl.transform.position;
				
				colpitoParticleSystemRed.Play();
				colpitoParticleSystemYellow.Play();
				colpitoParticleSystemBlu.Play();
				colpitoParticleSystemGreen.Play();
				centri++;
				updateCifre(centri);
    }
	
		/// <summary>
		/// Ends the round. Shows the game-over sprite and buttons, enables their colliders, stops
		/// taps counting, saves the record and shows the banner.
		/// </summary>
		public void gameOverMethod(){
				ADMobHelper.getInstance().RequestBanner();
				//suono gameover
				gameOverAudioSource.Play();
				//mostra componenti visuali gameover
				gameOverSpriteRenderer.enabled = true;
				btnRestart.GetComponent<SpriteRenderer>().enabled = true;
				btnMenu.GetComponent<SpriteRenderer>().enabled = true;
				btnHighScore.GetComponent<SpriteRenderer>().enabled = true;
				
				//attiva pulseSize
				gameOverGameObject.GetComponent<PulseSize> ().enabled = true;
				//attiva i bottoni
				btnHighScore.GetComponent<BoxCollider2D> ().enabled = true;
				btnRestart.GetComponent<BoxCollider2D> ().enabled = true;
				btnMenu.GetComponent<BoxCollider2D> ().enabled = true;
				gameOver = true;
				saveRecord();
				ADMobHelper.getInstance().showBanner();
		}
		
		//ricarica
		private void caricaFucile(){
				colpi = 2;
		}
		
		/// <summary>
		/// Hides the sign-in status, clears the game-over screen and score, restores the cartridges
		/// and reload, then resets the bird.
		/// </summary>
		public void restart(){
				ADMobHelper.getInstance().hideBanner();
				//resetta connessione
				GameObject.FindObjectOfType<ConnessioneServer>().reset();
				
				// Disattiva GameOver
                gameOver = false;
				// The digits go back to 000 here because updateCifre overwrites only the digits a
				// score has. Without this, a score of 5 after 123 would show 125.
				cifra100.sprite = c0;
				cifra10.sprite = c0;
				cifra1.sprite = c0;
				
                //toglie tutte le componenti grafiche con o senza colliders
				gameOverSpriteRenderer.enabled = false;
				btnMenu.GetComponent<SpriteRenderer>().enabled = false;
				btnRestart.GetComponent<SpriteRenderer>().enabled = false;
				btnHighScore.GetComponent<SpriteRenderer>().enabled = false;
				

				//disattiva PulseSize
				gameOverGameObject.GetComponent<PulseSize> ().enabled = false;
				//disattiva bottoni
				btnRestart.GetComponent<BoxCollider2D> ().enabled = false;
				btnMenu.GetComponent<BoxCollider2D> ().enabled = false;
				btnHighScore.GetComponent<BoxCollider2D> ().enabled = false;
                //-------------
                
				centri = 0;
		
				//ricolora cartucce
				coloraCartucce();
				caricaFucile();
				uccelloCtrl.init();
		}
	//ricolora cartucce
	public void coloraCartucce(){
			cartuccia1.color = coloreCartuccia;
			cartuccia2.color = coloreCartuccia;
	}
	/// <summary>
	/// Draws the score with one sprite per digit. Only values of 1 to 3 characters change anything,
	/// so above 999 the display stays as it was.
	/// </summary>
	private void updateCifre(int cifra){
	
		char[] tmp = cifra.ToString().ToCharArray();
		if(tmp.Length == 1){
				//unità
				cifra1.sprite = getNumberTexture(tmp[0]);
		}else if(tmp.Length == 2){
				//decine e unità
				cifra10.sprite = getNumberTexture(tmp[0]);
				cifra1.sprite = getNumberTexture(tmp[1]);
		}else if (tmp.Length == 3){
				//centinaia , decine e unità
				cifra100.sprite = getNumberTexture(tmp[0]);
				cifra10.sprite = getNumberTexture(tmp[1]);
				cifra1.sprite = getNumberTexture(tmp[2]);
		}
	}
	
	/**
 	* Ritorna la corrispondente texture (sprite) da un input string
 	*/
	private Sprite getNumberTexture(char cifra){
		// Any character that is not a digit maps to the zero sprite.
		switch (cifra) {
				case '0': return c0;
				case '1': return c1;
				case '2': return c2;
				case '3': return c3;
				case '4': return c4;
				case '5': return c5;
				case '6': return c6;
				case '7': return c7;
				case '8': return c8;
				case '9': return c9;
		default: 
			return c0;
		}

	}
	
	/**
 	* Salva il record (PlayerPrefs)
 	*/
	private void saveRecord(){
		// A missing key reads as 0, so any positive score is stored the first time.
		int record = PlayerPrefs.GetInt ("CENTRI");
		if(centri> record){
			//update RecordCtrl
			RecordCtrl.instance.updateCifre(centri);
			//save
			PlayerPrefs.SetInt ("CENTRI",centri);
			PlayerPrefs.Save();
		}
		
		//salva su Google Play Game Services
		if (GooglePlayGameHelper.isAuthenticated () == true)
				if (centri > 0) {
						GooglePlayGameHelper.getInstance (FindObjectOfType<ConnessioneServer> ()).saveRecord (FindObjectOfType<ConnessioneServer> (), centri);
				}
	}

}
