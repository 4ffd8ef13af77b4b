/*
 * Launches a physics target across the screen from a random side and reports to GameCtrl when it
 * leaves view. init arms it and the next physics step launches it; trigger contacts make it
 * hittable, and after colpito, leaving view rearms it instead of ending the game.
 */
using UnityEngine;
using System;

public class UccelloCtrl : MonoBehaviour {
    public Rigidbody2D rb2d;
    public SpriteRenderer mirino;
    public AudioSource colpitoSnd;

    private bool readyToStart;
    private bool vulnerabile;
    public bool isColpito;

    private int direzione;
    private int forzaX;

    private Color mirinoVuoto;
    private Color mirinoConBersaglio;

    private Quaternion rotIniziale;

    void Start () {
        direzione = 1;

        // Half-transparent green while no trigger overlaps, opaque white while one does.
        mirinoVuoto = new Color(0, 1, 0, .5f);
        mirinoConBersaglio = new Color(1, 1, 1, 1);

        rotIniziale = gameObject.transform.rotation;

        transform.position = new Vector3(-100, -100, 1);
    }

    void FixedUpdate () {
        // launch clears readyToStart, so each arming yields exactly one launch.
        if (readyToStart) {
            launch();
        }
    }

    public void init () {
        vulnerabile = false;
        isColpito = false;
        readyToStart = true;
        // Each launch adds 20 before using it, so pushes go 520, 540, 560, until init resets the
        // growth.
        forzaX = 500;
        mirino.color = mirinoVuoto;
    }

    void launch () {
        rb2d.velocity = Vector2.zero;
        rb2d.angularVelocity = 0;
        isColpito = false;
        readyToStart = false;
        vulnerabile = false;

        direzione = UnityEngine.Random.value < .5 ? 1 : -1;

        transform.rotation = rotIniziale;
        if (direzione == 1) {
            // Starts at x -12 with a height between -2 and 0.
            transform.position = new Vector3(-12, -2 + (UnityEngine.Random.value * 2), 0);
        }
        else {
            // Turning 180 degrees about Y mirrors it to face left when entering from the right.
            gameObject.transform.Rotate(0, 180, 0);
            transform.position = new Vector3(12, -2 + (UnityEngine.Random.value * 2), 0);
        }

        rb2d.AddForce(new Vector2(direzione * (forzaX += 20), 300 * UnityEngine.Random.value));
    }

    void OnTriggerEnter2D (Collider2D collider) {
        vulnerabile = true;
        mirino.color = mirinoConBersaglio;
    }

    void OnTriggerExit2D (Collider2D collider) {
        vulnerabile = false;
        mirino.color = mirinoVuoto;
    }

    void OnBecameVisible () { }

    void OnBecameInvisible () {
        if (!isColpito) {
            GameCtrl.instance.gameOverMethod();
        }
        else {
            GameCtrl.instance.coloraCartucce();
            readyToStart = true;
        }
    }

    public bool isVulnerabile () {
        return vulnerabile;
    }

    public void colpito () {
        colpitoSnd.Play();
        rb2d.AddForce(new Vector2((UnityEngine.Random.value - .5f) * 600, 600));
        rb2d.AddTorque(direzione == 1 ? -400 : 400); // volteggia su se stesso
        isColpito = true;
    }
}
