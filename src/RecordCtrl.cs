/*
 * Shows the best score, saved in PlayerPrefs under "CENTRI", as three digit sprites. Start
 * publishes the static instance, which GameCtrl uses to call updateCifre when a game beats the
 * record. updateCifre turns the number into its decimal text and maps each character to a sprite,
 * filling the digits from the right. For example, 7 sets only cifra1, and 42 puts '4' in cifra10
 * and '2' in cifra1.
 */
using UnityEngine;

public class RecordCtrl : MonoBehaviour
{
        //spriterenderers delle cifre in texture per il record
        public SpriteRenderer cifra100;
        public SpriteRenderer cifra10;
        public SpriteRenderer cifra1;
        //texture 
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
        //colore cifre
        private Color colCifra = new Color(1.0f, 1.0f, 0.0f, 1.0f);
        //instance statica del singleton
        public static RecordCtrl instance;

        // Use this for initialization
        void Start()
        {
                instance = this;
                // GetInt returns 0 if the key was never saved, so a first run shows 0.
                int cifra = PlayerPrefs.GetInt("CENTRI");
                this.updateCifre(cifra);

        }

        //update cifre nei layer
        public void updateCifre(int cifra)
        {

                char[] tmp = cifra.ToString().ToCharArray();
                // Positions that are not written keep their current sprite. Text of four or more
                // characters changes nothing.
                if (tmp.Length == 1)
                {
                        //unità
                        cifra1.sprite = getNumberTexture(tmp[0]);
                }
                else if (tmp.Length == 2)
                {
                        //decine e unità
                        cifra10.sprite = getNumberTexture(tmp[0]);
                        cifra1.sprite = getNumberTexture(tmp[1]);
                }
                else if (tmp.Length == 3)
                {
                        //centinaia , decine e unità
                        cifra100.sprite = getNumberTexture(tmp[0]);
                        cifra10.sprite = getNumberTexture(tmp[1]);
                        cifra1.sprite = getNumberTexture(tmp[2]);
                }
        }

        /**
         * Ritorna la corrispondente texture (sprite) da un input string
         */
        private Sprite getNumberTexture(char cifra)
        {
                // Any character other than '0' to '9' falls back to c0. The minus sign of a
                // negative number shows as 0: for -5, cifra10 shows 0 and cifra1 shows 5.
                switch (cifra)
                {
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
}
