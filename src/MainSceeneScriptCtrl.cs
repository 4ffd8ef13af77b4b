/*
 * Drives the main menu scene. Start shows the image for the current language and requests an
 * interstitial only on the first run, since the static launched flag stays set until ExitCtrl
 * clears it. It then builds two sets of four particle systems: the scene's originals and clones of
 * them. Each click takes the next set from partSysArray and bursts it at the click's world
 * position.
 */
using UnityEngine;
using System.Collections;

public class MainSceeneScriptCtrl : MonoBehaviour {
        public static bool launched = false;
		public ParticleSystem colpitoParticleSystemRed;
		public ParticleSystem colpitoParticleSystemYellow;
		public ParticleSystem colpitoParticleSystemGreen;
		public ParticleSystem colpitoParticleSystemBlu;
	
		public SpriteRenderer itaImage;
		public SpriteRenderer enImage;
		
		private CircularArray<ArrayList> partSysArray;
		// Use this for initialization
		void Start () {
                Localization.chooseImage(itaImage, enImage);
                if (!launched)
                {
                        Debug.Log("START MainSceneScript , start interstitial request");
                        launched = true;
                        ADMobHelper.getInstance().RequestInterstitial();
                }
                initPartSystem();
        }
	
		// Update is called once per frame
		void Update () {
				if (Input.GetMouseButtonDown (0)) {
						// ScreenToWorldPoint turns the pixel position into world coordinates for
						// the orthographic main camera.
						explode (Camera.main.ScreenToWorldPoint (Input.mousePosition));
				}
		}
		
		
		private void explode(Vector3 position) {
                // This puts the burst on the z = 0 plane rather than at the camera's depth.
                position.z = 0;
				
				ArrayList array = partSysArray.getNextElement();
				// Each system is cleared of old particles and moved first. The second loop then
				// starts all four together.
				foreach(ParticleSystem elem in array){
					elem.Clear();
					elem.transform.position = position;
				}
				foreach(ParticleSystem elem in array){
					elem.Play();
				}
				
		}
	
		
		private void initPartSystem(){
				ArrayList array1 = new ArrayList ();
				array1.Add(colpitoParticleSystemBlu);
				array1.Add(colpitoParticleSystemRed);
				array1.Add(colpitoParticleSystemYellow);
				array1.Add(colpitoParticleSystemGreen);
			
				// The clones make a second independent set, so one set can still be playing while
				// the other bursts.
				ParticleSystem blu1 =  ParticleSystem.Instantiate(colpitoParticleSystemBlu);
				ParticleSystem red1 = ParticleSystem.Instantiate(colpitoParticleSystemRed);
				ParticleSystem yell1 = ParticleSystem.Instantiate(colpitoParticleSystemYellow);
				ParticleSystem green1 = ParticleSystem.Instantiate(colpitoParticleSystemGreen);
			
				ArrayList array2 = new ArrayList ();
				array2.Add(blu1);
				array2.Add(red1);
				array2.Add(yell1);
				array2.Add(green1);
				
				// Both sets go into the array in this order: the originals first, then the clones.
				this.partSysArray = new CircularArray<ArrayList> (new ArrayList[]{array1,array2});

		}


 }
