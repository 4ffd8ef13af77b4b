/*
 * Runs once per launch cycle, guarded by the static launched flag that ExitCtrl clears. It creates
 * the Google Play helper, which starts a login through the scene's ConnessioneServer popup. If the
 * local record "CENTRI" is higher than "CENTRISALVATI" and the user is already authenticated, it
 * reports the record again.
 */
using UnityEngine;

public class SaveRecord : MonoBehaviour
{
        public static bool launched;

        // Use this for initialization
        void Start()
        {
                if (!launched)
                {
                        launched = true;
                        ConnessioneServer connessioneServer = FindObjectOfType<ConnessioneServer>();
                        GooglePlayGameHelper.getInstance(connessioneServer);
                        int record = PlayerPrefs.GetInt("CENTRI");
                        // "CENTRISALVATI" is written only when a score report succeeds.
                        int recordSalv = PlayerPrefs.GetInt("CENTRISALVATI");
                        if (record > recordSalv)
                        {
                                if (GooglePlayGameHelper.isAuthenticated())
                                {
                                        GooglePlayGameHelper.getInstance(connessioneServer).saveRecord(connessioneServer, record);
                                }
                        }
                }
        }
}
