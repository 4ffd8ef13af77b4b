// Stand-in for the Unity player: it builds the game's three scenes from the game's classes, wiring their
// public fields as the scene files would, loads Main and plays it from commands typed one a line.
// Art is a blank placeholder: a sprite with a name.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
    private static readonly Sprite[] digits = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();

    public static void Main()
    {
        RegisterScenes();
        Application.LoadLevel("Main");
        // The first frame loads Main, the second starts its scripts.
        Engine.Frame();
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
            {
                Console.WriteLine("error: cannot read: " + line);
            }
        }
        // As Unity does at quit.
        PlayerPrefs.Save();
    }

    public static void RegisterScenes()
    {
        Engine.sceneBuilders["Main"] = BuildMain;
        Engine.sceneBuilders["AreaDiTiro"] = BuildAreaDiTiro;
        Engine.sceneBuilders["Exit"] = BuildExit;
    }

    private static bool Command(string[] words)
    {
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        float x, y;
        KeyCode key;
        switch (words.FirstOrDefault())
        {
            case "wait" when words.Length == 2 && Number(words[1], out x):
                Engine.Run(x);
                return true;
            case "click" when words.Length == 2 && target != null:
                Engine.Click(target);
                return true;
            case "tap" when words.Length == 3 && Number(words[1], out x) && Number(words[2], out y):
                Engine.Tap(new Vector3(x, y, 0));
                return true;
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out key):
                Engine.Press(key);
                return true;
            case "send" when words.Length == 3 && target != null:
                target.SendMessage(words[2]);
                return true;
            case "show" when words.Length == 1:
                Console.WriteLine("scene " + Engine.loadedScene);
                foreach (SpriteRenderer visible in SpriteRenderer.FindObjectsOfType<SpriteRenderer>().Where(r => r.enabled && r.color.a > 0))
                {
                    Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0}: {1}, alpha {2:0.##}",
                                                    visible.gameObject.name, visible.sprite.name, visible.color.a));
                }
                return true;
        }
        return false;
    }

    private static bool Number(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    private static void BuildMain()
    {
        Camera();
        MainSceeneScriptCtrl menu = new GameObject("MainSceeneScriptCtrl").AddComponent<MainSceeneScriptCtrl>();
        Images(menu);
        Particles(menu);
        Connessione();
        new GameObject("SaveRecord").AddComponent<SaveRecord>();
        AudioSource music = Sound("Music");
        Button("BtnStart", music);
        Button("BtnExit", music);
    }

    private static void BuildAreaDiTiro()
    {
        Camera();
        GameCtrl game = new GameObject("GameCtrl").AddComponent<GameCtrl>();
        SpriteRenderer mirinoDx = Renderer("MirinoDx", "mirino", 6);
        mirinoDx.gameObject.AddComponent<BoxCollider2D>();
        UccelloCtrl bird = Renderer("Uccello").gameObject.AddComponent<UccelloCtrl>();
        bird.rb2d = bird.gameObject.AddComponent<Rigidbody2D>();
        bird.gameObject.AddComponent<BoxCollider2D>();
        bird.mirino = mirinoDx;
        bird.colpitoSnd = Sound("ColpitoSound");
        game.bersaglio = bird.gameObject;
        game.mirinoDx = mirinoDx.gameObject;
        game.mirinoSx = Renderer("MirinoSx", "mirino", -6).gameObject;
        game.cartucce = new GameObject("Cartucce");
        game.cartuccia1 = Renderer("Cartuccia1", "cartuccia");
        game.cartuccia2 = Renderer("Cartuccia2", "cartuccia");
        Digits(game, "Cifra");
        game.gameOverSpriteRenderer = Renderer("GameOver");
        game.gameOverGameObject = game.gameOverSpriteRenderer.gameObject;
        game.gameOverGameObject.AddComponent<PulseSize>().enabled = false;
        AudioSource music = Sound("Music");
        game.btnRestart = Button("BtnReStart", music);
        game.btnMenu = Button("BtnMenu", music);
        game.btnHighScore = Button("BtnHighScore", music);
        Connessione();
        Digits(new GameObject("RecordCtrl").AddComponent<RecordCtrl>(), "Record");
        Particles(game);
        game.shotAudioSource = Sound("ShotSound");
        game.gameOverAudioSource = Sound("GameOverSound");
    }

    private static void BuildExit()
    {
        Camera();
        Images(new GameObject("ExitCtrl").AddComponent<ExitCtrl>());
    }

    private static void Camera()
    {
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
    }

    private static SpriteRenderer Renderer(string name, string sprite = null, float x = 0)
    {
        SpriteRenderer renderer = new GameObject(name).AddComponent<SpriteRenderer>();
        renderer.sprite = new Sprite { name = sprite ?? name };
        renderer.transform.position = new Vector3(x, 0, 0);
        return renderer;
    }

    private static AudioSource Sound(string name)
    {
        return new GameObject(name).AddComponent<AudioSource>();
    }

    private static GameObject Button(string name, AudioSource music)
    {
        GameObject button = Renderer(name).gameObject;
        button.AddComponent<BoxCollider2D>();
        BtnsCtrl control = button.AddComponent<BtnsCtrl>();
        control.btnClickAudio = button.AddComponent<AudioSource>();
        control.music = music;
        return button;
    }

    private static void Connessione()
    {
        ConnessioneServer connessione = new GameObject("ConnessioneServer").AddComponent<ConnessioneServer>();
        connessione.authenticationRenderer = Renderer("Authentication");
        connessione.authRiuscitaRenderer = Renderer("AuthRiuscita");
        connessione.authFallitaRenderer = Renderer("AuthFallita");
        connessione.googlePlayGameLogoRend = Renderer("GooglePlayGamesLogo");
    }

    // The fields below have the same names in the scripts that hold them, so they are wired by name,
    // as the scene files do.
    private static void Images(MonoBehaviour script)
    {
        Wire(script, "itaImage", Renderer("ItaImage"));
        Wire(script, "enImage", Renderer("EnImage"));
    }

    private static void Particles(MonoBehaviour script)
    {
        foreach (string colour in new[] { "Red", "Yellow", "Green", "Blu" })
        {
            Wire(script, "colpitoParticleSystem" + colour, new GameObject("Particle" + colour).AddComponent<ParticleSystem>());
        }
    }

    private static void Digits(MonoBehaviour script, string prefix)
    {
        for (int i = 0; i < 10; i++)
        {
            Wire(script, "c" + i, digits[i]);
        }
        foreach (string place in new[] { "100", "10", "1" })
        {
            SpriteRenderer digit = Renderer(prefix + place);
            digit.sprite = digits[0];
            Wire(script, "cifra" + place, digit);
        }
    }

    private static void Wire(MonoBehaviour script, string field, object value)
    {
        // GetField without binding flags finds only public fields, so a private field cannot be
        // wired here, though Unity's scene files also fill private fields marked SerializeField.
        script.GetType().GetField(field).SetValue(script, value);
    }
}
