/*
 * Runs when the exit scene starts. It shows the image for the current language and dismisses ads.
 * It also clears the launched flags of MainSceeneScriptCtrl and SaveRecord, so their one-time
 * start work runs again on the next visit. After half a second, Ciao shows the interstitial if one
 * is loaded, otherwise it quits through the workaround. Escape quits at once.
 */
using UnityEngine;
using System.Collections;

/**
 * ExitCtrl
 * Classe per gestire l'uscita dall'applicazione,
 */
public class ExitCtrl : MonoBehaviour
{
        public SpriteRenderer itaImage;
        public SpriteRenderer enImage;

        void Start()
        {
                Localization.chooseImage(itaImage, enImage);
                ADMobHelper.getInstance().dismissAll();
                MainSceeneScriptCtrl.launched = false;
                SaveRecord.launched = false;
                StartCoroutine(Ciao());
        }

        IEnumerator Ciao()
        {
                yield return new WaitForSeconds(0.5f);
                // The interstitial is shown only if it exists and has finished loading.
                if (ADMobHelper.getInstance().interstitial != null && ADMobHelper.getInstance().interstitial.IsLoaded())
                {
                        ADMobHelper.getInstance().interstitial.Show();
                }
                else
                {
                        QuitWorkAround.CustomApplicationQuit();
                }
        }

        void Update()
        {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                        QuitWorkAround.CustomApplicationQuit();
                }
        }
}
