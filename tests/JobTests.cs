/*
 * Plays each job as a newline-separated script of clicks, taps, waits, sent messages, keys and
 * show requests through Game.Play, then checks the printed text. Game.Shows gives the snapshot
 * from each show command in script order, and sound, particle, ad and leaderboard lines are
 * matched in the full output. Tests that need saved data pass a prefs file from Game.Prefs to one
 * or more runs and read it back afterwards.
 */
using System.IO;
using System.Linq;
using Xunit;

// One test a job of the game, each through the Player as a user plays it.
public class JobTests
{
    // From the menu into a round that scores 1 and ends when the next bird leaves the screen unhit.
    public const string ScoreOne = "click BtnStart\nwait 1\nclick BtnReStart\nwait 1\nsend Uccello OnTriggerEnter2D\ntap 640 360\n"
                                 + "send Uccello OnBecameInvisible\nwait 0.1\nsend Uccello OnBecameInvisible\nwait 0.1\n";
    /// <summary>
    /// Ad lines are matched as this prefix plus an event word such as loaded, shown, hidden or
    /// destroyed.
    /// </summary>
    public const string Banner = "ad: banner ADMOB_BANNER_ID_PLACEHOLDER ";
    public const string Interstitial = "ad: interstitial ADMOB_INTERSTITIAL_ID_PLACEHOLDER ";

    [Fact]
    public void MenuShowsItsLanguageRequestsOneInterstitialAndBurstsWhereTapped()
    {
        // Taps at (640, 360) and (0, 0) each burst a ParticleBlu, one at the origin and a clone at
        // (-8.89, -5, 0). A trip to the shooting area and back must still leave one interstitial
        // load.
        string output = Game.Play("show\ntap 640 360\ntap 0 0\nclick BtnStart\nwait 1\nclick BtnMenu\nwait 1\nshow\n", lang: "it_IT.UTF-8");
        string[] shows = Game.Shows(output);
        Assert.Contains("ItaImage", shows[0]);
        Assert.DoesNotContain("EnImage", shows[0]);
        Assert.Contains("particles ParticleBlu at (0, 0, 0)", output);
        Assert.Contains("particles ParticleBlu(Clone) at (-8.89, -5, 0)", output);
        Assert.StartsWith("Main", shows[1]);
        Assert.Equal(1, Game.Count(output, Interstitial + "loaded"));
    }

    [Fact]
    public void MenuButtonClicksFadesAndActsAfterItsDelay()
    {
        // At 0.5 seconds the menu is still up with the button partly faded; by 0.9 seconds the
        // shooting area has loaded.
        string output = Game.Play("click BtnStart\nwait 0.5\nshow\nwait 0.4\nshow\n");
        string[] shows = Game.Shows(output);
        Assert.Contains("sound BtnStart", output);
        Assert.StartsWith("Main", shows[0]);
        Assert.Matches(@"BtnStart: BtnStart, alpha 0\.\d", shows[0]);
        Assert.StartsWith("AreaDiTiro", shows[1]);
    }

    [Fact]
    public void RoundScoresAHitAndEndsWhenABirdEscapesUnhit()
    {
        // Before the bird enters, the right sight is at alpha 0.5 and restart is hidden. The tap
        // scores and greys a cartridge. The first escape after a hit only reloads the cartridges,
        // and the second, unhit, ends the round.
        string output = Game.Play("click BtnStart\nwait 1\nclick BtnReStart\nwait 1\nshow\nsend Uccello OnTriggerEnter2D\nshow\ntap 640 360\nshow\n"
                                + "send Uccello OnBecameInvisible\nwait 0.1\nshow\nsend Uccello OnBecameInvisible\nwait 0.1\nshow\n");
        string[] shows = Game.Shows(output);
        Assert.DoesNotContain("BtnReStart", shows[0]);
        Assert.Contains("MirinoDx: mirino, alpha 0.5", shows[0]);
        Assert.Contains("MirinoDx: mirino, alpha 1", shows[1]);
        Assert.Contains("Cifra1: 1", shows[2]);
        Assert.Contains("Cartuccia1: cartuccia, alpha 0.4", shows[2]);
        Assert.Contains("particles ParticleRed at (", output);
        Assert.Contains("Cartuccia1: cartuccia, alpha 1", shows[3]);
        Assert.DoesNotContain("GameOver: ", shows[3]);
        Assert.Contains("GameOver: GameOver", shows[4]);
        Assert.Contains("BtnReStart: BtnReStart", shows[4]);
        Assert.Contains("sound GameOverSound", output);
    }

    [Fact]
    public void BetterScoreIsStoredAndShownOnTheNextLaunch()
    {
        string prefs = Game.Prefs("");
        Game.Play(ScoreOne, prefs);
        Assert.Contains("CENTRI=1", File.ReadAllLines(prefs));
        // The second run on the same prefs file stands for the next launch, and the record digit
        // reads the stored CENTRI.
        Assert.Contains("Record1: 1", Game.Shows(Game.Play("click BtnStart\nwait 1\nshow\n", prefs))[0]);
    }

    [Fact]
    public void SignInBlinksConnectingUntilAnsweredThenSuccessTwice()
    {
        // Snapshots at 0, 1.9, 3.2 and 4.4 seconds: still connecting at 1.9, success by 3.2, no
        // Auth message left by 4.4.
        string[] shows = Game.Shows(Game.Play("show\nwait 1.9\nshow\nwait 1.3\nshow\nwait 1.2\nshow\n"));
        Assert.Contains("Authentication:", shows[0]);
        Assert.Contains("Authentication:", shows[1]);
        Assert.Contains("AuthRiuscita:", shows[2]);
        Assert.DoesNotContain("Auth", shows[3]);
    }

    [Fact]
    public void SignedInScoreIsReportedAndShownOnTheLeaderboard()
    {
        string prefs = Game.Prefs("");
        // The 2.5-second wait lets sign-in finish before the round, so the best score reaches the
        // leaderboard and CENTRISALVATI records it.
        string output = Game.Play("wait 2.5\n" + ScoreOne + "click BtnHighScore\nwait 1\n", prefs);
        Assert.Contains("leaderboard LEADERBOARD_ID_PLACEHOLDER: best 1", output);
        Assert.Contains("CENTRISALVATI=1", File.ReadAllLines(prefs));
    }

    [Fact]
    public void BannerFollowsTheGameAndTheInterstitialShowsAtExit()
    {
        string output = Game.Play("click BtnStart\nwait 1\nclick BtnReStart\nwait 1\nsend Uccello OnBecameInvisible\n"
                                + "click BtnMenu\nwait 1\nclick BtnExit\nwait 1.5\n");
        // Every ad line in output order, so an extra, missing or reordered banner event fails the
        // test; the interstitial loads first and is shown last, on the exit screen.
        string[] expected = {
            Interstitial + "loaded",
            Banner + "loaded", Banner + "shown at the Bottom",
            Banner + "hidden",
            Banner + "destroyed", Banner + "loaded", Banner + "shown at the Bottom", Banner + "shown at the Bottom",
            Banner + "hidden",
            Banner + "hidden", Banner + "destroyed", Interstitial + "shown",
        };
        Assert.Equal(expected, output.Split('\n').Where(line => line.StartsWith("ad: ")));
    }

    [Fact]
    public void ExitShowsItsLanguageAndTheInterstitialAndTheBackKeyQuits()
    {
        // Escape on the exit screen sends the app to the back and the next snapshot is the menu;
        // two interstitial loads are expected in all.
        string output = Game.Play("click BtnExit\nwait 1.5\nshow\nkey Escape\nwait 0.1\nshow\n", lang: "it_IT.UTF-8");
        string[] shows = Game.Shows(output);
        Assert.StartsWith("Exit", shows[0]);
        Assert.Contains("ItaImage", shows[0]);
        Assert.DoesNotContain("EnImage", shows[0]);
        Assert.Contains(Interstitial + "shown", output);
        Assert.Contains("app: moveTaskToBack", output);
        Assert.StartsWith("Main", shows[1]);
        Assert.Equal(2, Game.Count(output, Interstitial + "loaded"));
    }
}
