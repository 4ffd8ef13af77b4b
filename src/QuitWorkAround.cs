using UnityEngine;

public class QuitWorkAround{

    //questo metodo mi permette di uscire dal gioco forzatamente
	public static void CustomApplicationQuit(){
        // Loads Main first, then sends the Android task to the background instead of ending the
        // process.
        Application.LoadLevel("Main");
        using(AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
        {
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call<bool>("moveTaskToBack", true);
                jo.Dispose();
        }
	}
}
