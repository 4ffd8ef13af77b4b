/*
 * A sprite button with a press-and-release animation that runs one action, chosen by its
 * GameObject's name, after a short delay. On release it plays the click sound, shrinks back to
 * normal size, and starts the WaitAndClick coroutine. It also sets isEnabled to false and
 * abbassaLaMusica to true. From then on, FixedUpdate fades the sprite out and lowers the music
 * volume. When the action resets isEnabled, the sprite gets its original color back.
 */
using UnityEngine;
using System.Collections;

public class BtnsCtrl : MonoBehaviour
{
		public AudioSource btnClickAudio;
		public AudioSource music;

		private bool isEnabled;
		private SpriteRenderer sRend;
		private Color originalColor;
		private bool abbassaLaMusica;
    
		void Start ()
		{

				sRend = GetComponent<SpriteRenderer> ();
				// FixedUpdate restores this color whenever isEnabled is true.
				originalColor = sRend.color;
				isEnabled = true;
				abbassaLaMusica = false;
		}
	
		//Aggiorna solo a fine frame
		void FixedUpdate ()
		{
				if (sRend.enabled) { //se nel sistema è visibile
						if (!isEnabled) {
								Color color = sRend.color; //creo un nuovo colore che poi aggiorno in base ad alpha
								if (color.a > 0) {
										// At 0.03 per fixed step, an opaque sprite (alpha 1)
										// reaches 0 after about 34 steps. The clamp below catches
										// the last overshoot.
										color.a -= 0.03f;
								}
            
								if (color.a < 0.0f) {
										color.a = 0.0f;
								}
								sRend.color = color; //lo assegno al renderer
						} else {
								sRend.color = originalColor; //altrimenti resetto le impostazioni a quelle originali
						}
            
						if (music != null && abbassaLaMusica) {
								// Nothing shown sets abbassaLaMusica back to false, so the volume
								// keeps dropping each step while the sprite is visible.
								music.volume -= 0.03f;
						}
				}
        
        
		}

		//se il bottone viene premuto
		void OnMouseDown ()
		{
        
				/*PUlSANTE RIM*/
				transform.localScale = new Vector3 (0.85f, 0.85f, 1);
        
		}

		void OnMouseUp ()
		{
				btnClickAudio.Play ();
				transform.localScale = new Vector3 (1, 1, 1);
				// This guard means taps during the 0.8 s wait start no second coroutine.
				if (isEnabled) {
						abbassaLaMusica = true;
						isEnabled = false;
						StartCoroutine (WaitAndClick (0.8f));
				}
		}
    
    
		IEnumerator WaitAndClick (float waitTime)
		{
				yield return new WaitForSeconds (waitTime);
        
				// If the name matches no case, isEnabled stays false, so the button stays faded
				// and ignores further taps.
				switch (this.gameObject.name) {
            
				case "BtnStart":/*PULSANTE START*/
						isEnabled = true;
						Application.LoadLevel ("AreaDiTiro");
		   			break;
            
				case "BtnExit":
						isEnabled = true;
						Application.LoadLevel ("Exit");
                    
						break;
				case "BtnReStart":
						isEnabled = true;
						GameCtrl.instance.restart ();
		    
						break;
				case "BtnMenu":
						ADMobHelper.getInstance ().hideBanner ();
						isEnabled = true;
						GameCtrl.instance = null;
						Application.LoadLevel ("Main");
						break;
				case "BtnHighScore":
						ConnessioneServer connessioneServer = FindObjectOfType<ConnessioneServer> ();
						GooglePlayGameHelper.getInstance(connessioneServer).showRecord(connessioneServer);
						isEnabled = true;
						break;
				}
		}
}
