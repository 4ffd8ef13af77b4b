using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// Lazily created singleton around Play Games. Every getInstance call starts a sign-in if the user
/// is not signed in, and shows its status on the given ConnessioneServer.
/// </summary>
public class GooglePlayGameHelper{

	//classifica centri
	private const string idClassificaCentri = "LEADERBOARD_ID_PLACEHOLDER";

	//istanza di questa classe
	private static GooglePlayGameHelper instance;
	//stato del plugin è attivo solo una volta sola
	private bool isActivated = false;
	

	/* <metodi> */

	public static GooglePlayGameHelper getInstance(ConnessioneServer script){
		Debug.Log ("GooglePlayGameHelper getInstance");
		// The first call activates the plugin before logging in, so Social calls go through Play
		// Games.
		if (instance == null) {
			//crea una nuova istanza di questa classe
			instance = new GooglePlayGameHelper ();
			//attiva il plugin
			instance.initializeGooglePlay ();
			//attiva login
			instance.login (script);
		} else {
			if(!Social.localUser.authenticated){
				instance.login(script);
			}
		}	
		return instance;
	}

	//Inizilizza gli elementi di google play game services
	public void initializeGooglePlay(){
		//se non era già stata attivata in precedenza
		if (!isActivated) {
			//setup del plugin google play game services as play game platform
			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
			
			//inzilizzazione istanza google game platform
			PlayGamesPlatform.InitializeInstance(config);
			//log di debug disattivato
			PlayGamesPlatform.DebugLogEnabled = false;
			//attivazione servizio
			PlayGamesPlatform.Activate();
			//assegna a true lo stato dell'app google
			isActivated = true;
		}
	}
	
	//effettua login e segnala se l'operazione è andata a buon fine.
	public void login(ConnessioneServer script){
		
		Debug.Log ("login : script  = " + script);
		// Shows connecting before Authenticate. The callback then switches to success or failure.
		script.attiva ();
		Social.localUser.Authenticate ((bool success) => {
			//se l'autenticazione va a buon fine
			if (success) {
				Debug.Log(">>>>>>>>>>Autenticazione riuscita");
				//plugin
				script.autenticazioneRiuscita();

			} else {
				Debug.Log("*** Autenticazione fallita ***");
				//plugin
				script.autenticazioneFallita();
			}
		});
	}
	

	
	//visualizza inferface google games services relativa alla classifica
	public void showRecord(ConnessioneServer script){
		// The leaderboard UI is opened right after starting login, without waiting for its result.
		if (!Social.localUser.authenticated)
		{login (script);}
		//plugin mostra record
		PlayGamesPlatform.Instance.ShowLeaderboardUI (idClassificaCentri);
	}
	
	//salva il record sul servizio google
	public bool saveRecord(ConnessioneServer script, int record){
		if (!Social.localUser.authenticated) {
			login (script);
		}
		bool res = false;
		//report score
				Social.ReportScore (record, idClassificaCentri,  (bool success) => {
						if (success) {
								//salvataggio del record
								PlayerPrefs.SetInt ("CENTRISALVATI", record);
								res = true;
						}
				});
		return res;

	}
	
	public static void signOut(){
		//sign out dal servizio di play game
		PlayGamesPlatform.Instance.SignOut ();
	}
	
	public static bool isAuthenticated(){
		//verifica che l'utente sia autenticato
		return Social.localUser.authenticated;
	}
}
