using UnityEngine;

public class PulseSize : MonoBehaviour {
	
	//default scale object
	private Vector3 localScale;
	//target scale
	private Vector3 scale;
	//velocità
	public float pulseValue = 0.002f;
	//grandezza massima
	public float maxSize = 1.1f;
	//direzione
	private float aumenta = 1;
	// Use this for initialization
	void Start () {
		//scala iniziale
		localScale = gameObject.transform.localScale;
		scale = localScale;
	}
	
	/// <summary>
	/// Scale bounces between the starting size and maxSize times it. With pulseValue 0.002, maxSize
	/// 1.1 and scale 1, each half cycle takes about 50 fixed steps. Only x decides the direction.
	/// </summary>
	void FixedUpdate () {
		//se ho raggiunto la dimensione massima
		if (scale.x > (localScale.x*maxSize) ) {
			
			//rimpicciolisci
			aumenta = -1;
		} else if (scale.x < (localScale.x) ) {
			
			//ingrandisci
			aumenta = 1;
		}
		
		//pulsa
		scale.x += pulseValue * aumenta;
		scale.y += pulseValue * aumenta;
		
		//assegna al gameobject
		gameObject.transform.localScale = scale;
	}
}
