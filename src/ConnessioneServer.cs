/*
 * Shows a login-status popup with connecting, failed and success sprites plus a logo, and blinks
 * them by stepping alpha. Each of attiva, autenticazioneFallita and autenticazioneRiuscita calls
 * reset first, so only one mode flag is set at a time. FixedUpdate then advances the shared
 * newColor through elaboraAlpha and copies it to that mode's renderer. Connecting blinks until
 * another call replaces it. Failure and success blink until their counters reach zero, and then
 * reset hides everything. Start must run first, because only it sets velAlpha.
 */
using UnityEngine;
using System;
using GooglePlayGames.BasicApi;

public class ConnessioneServer : MonoBehaviour {

	//assets
	public SpriteRenderer authFallitaRenderer;
	public SpriteRenderer authRiuscitaRenderer;
	public SpriteRenderer authenticationRenderer;
	public SpriteRenderer googlePlayGameLogoRend;

	//stati
	private Boolean visualizzaConnecting;
	private Boolean visualizzaFailed;
	private Boolean visualizzaRiuscita;

	private Color newColor;
	private Color originalColor;
	private Color originalColorGoogleGameLogo;

	//variazione alpha per lampeggiamento

	private float dirAlpha;
	private float velAlpha;
	private int counterVisFailure;
	private int counterVisSuccess;
	private int maxCounterFailure;
	private int maxCounterSuccess;
	
	public bool isStarted;
	void Start()
	{
		visualizzaConnecting = false;
		visualizzaFailed = false;
		visualizzaRiuscita = false;

		// The message sprites start fully transparent and fade in. The logo gets its own opaque
		// color.
		newColor = originalColor = new Color (1.0f, 1.0f, 1.0f, 0.0f);
		originalColorGoogleGameLogo = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		
		authFallitaRenderer.enabled = false;
		authenticationRenderer.enabled = false;
		authRiuscitaRenderer.enabled = false;
		googlePlayGameLogoRend.enabled = false;

		dirAlpha = 1.0f;
		// At 0.05 per step, alpha goes from 0 to 1 in 20 fixed steps, so one full blink takes
		// about 40.
		velAlpha = 0.05f;
		// The failure message blinks 4 times and the success message 2 times before hiding.
		counterVisFailure = maxCounterFailure = 4;
		counterVisSuccess = maxCounterSuccess = 2;
		isStarted = true;
	}

	void FixedUpdate() {
		if (visualizzaConnecting) {
						//altrimenti continuo finchè non viene sostituito o resettato
						elaboraAlpha (-1);
						authenticationRenderer.color = newColor;
						return;
				}
		if (visualizzaFailed) {
			counterVisFailure =   elaboraAlpha (counterVisFailure);
			authFallitaRenderer.color = newColor;
			if(counterVisFailure ==0){
				reset();
			}
			return;
		}
		if (visualizzaRiuscita) {	
			counterVisSuccess = elaboraAlpha (counterVisSuccess);
			authRiuscitaRenderer.color = newColor;
			if(counterVisSuccess == 0){
				reset();
			}
			return;
		}
	}
	
	public void attiva(){
		Debug.Log ("attiva dialog login");
		reset();
		authenticationRenderer.enabled = true;
		googlePlayGameLogoRend.enabled = true;
		visualizzaConnecting = true;
	}
	public void autenticazioneFallita(){
		Debug.Log ("attiva Fail login");
		reset();
		authFallitaRenderer.enabled = true;
		googlePlayGameLogoRend.enabled = true;
		visualizzaFailed =true;
	}
	public void autenticazioneRiuscita(){
		Debug.Log ("attiva success login");
		reset();
		authRiuscitaRenderer.enabled = true;
		googlePlayGameLogoRend.enabled = true;
		visualizzaRiuscita =true;
	}
	
	/// <summary>
	/// Returns every renderer, color, counter and direction to its starting state. Each show method
	/// calls it before enabling its own sprite.
	/// </summary>
	public void reset(){
		Debug.Log ("reset");
		visualizzaConnecting = false;
		visualizzaFailed = false;
		visualizzaRiuscita = false;
		authFallitaRenderer.enabled = false;
		authenticationRenderer.enabled = false;
		authRiuscitaRenderer.enabled = false;
		googlePlayGameLogoRend.enabled = false;
		newColor = originalColor;
		authenticationRenderer.color = originalColor;
		authFallitaRenderer.color = originalColor;
		authRiuscitaRenderer.color = originalColor;
		googlePlayGameLogoRend.color = originalColorGoogleGameLogo;
		counterVisFailure = maxCounterFailure;
		counterVisSuccess = maxCounterSuccess;
		dirAlpha = 1.0f;
	}
	
	/// <summary>
	/// Moves alpha by velAlpha in the direction dirAlpha, bouncing between 0 and 1. The counter
	/// drops each time alpha hits 0. With a counter of 2: the first fade in and out takes it to 1.
	/// During the next fade-out (counter 1, falling), the logo takes newColor and fades along with
	/// the message. On hitting 0, it returns 0.
	/// </summary>
	private int elaboraAlpha(int contatore){
		newColor.a += velAlpha * dirAlpha;
		if (newColor.a <= 0) {
			contatore--;
			dirAlpha = 1.0f;
			newColor.a = 0;
		} else if (newColor.a >= 1) {
			dirAlpha = -1;
			newColor.a = 1;
		}
		if (contatore ==1 && dirAlpha == -1) {
			googlePlayGameLogoRend.color = newColor;
		}
		
		return contatore;
	}

}
