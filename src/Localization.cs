/*
 * Disables en on Italian systems and ita on any other system language.
 */
using UnityEngine;

public class Localization {

	public Localization() { }

	public static void chooseImage(SpriteRenderer ita, SpriteRenderer en) {
		if (Application.systemLanguage == SystemLanguage.Italian) 
			en.enabled = false;
		else
			ita.enabled = false;
	}
}
