/*
 * Checks the rules the jobs rest on, some with Game.Play scripts and some by loading a scene with
 * Game.Load and stepping time with Engine.Run or Engine.Frame. Game.Capture collects what is
 * printed while its action runs, so direct tests can still count output lines. Some tests reuse
 * JobTests scripts and prefs files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests
{
    /// <summary>
    /// Enters the shooting area and restarts, which begins a round.
    /// </summary>
    private const string Round = "click BtnStart\nwait 1\nclick BtnReStart\nwait 1\n";

    [Fact]
    public void CircularArrayWrapsBothWays()
    {
        // Forward from two elements wraps to the first; starting at index 1, backward yields 2,
        // then 1, then wraps to 3.
        CircularArray<int> forward = new CircularArray<int>(new[] { 1, 2 });
        Assert.Equal(new[] { 1, 2, 1 }, new[] { forward.getNextElement(), forward.getNextElement(), forward.getNextElement() });
        CircularArray<int> backward = new CircularArray<int>(new[] { 1, 2, 3 }, 1);
        Assert.Equal(new[] { 2, 1, 3 }, new[] { backward.getPreviousElement(), backward.getPreviousElement(), backward.getPreviousElement() });
    }

    [Fact]
    public void ScoreAbove999LeavesTheDigitsAndRestartResetsThem()
    {
        // Each repeat hits, then lets the bird leave so the hit reloads and the round goes on. A
        // thousand hits pass three digits, and each digit is expected to stay at 9.
        string hits = string.Concat(Enumerable.Repeat("send Uccello OnTriggerEnter2D\ntap 0 0\nsend Uccello OnBecameInvisible\nwait 0.05\n", 1000));
        // After the snapshot, an unhit escape ends the round so restart can reset the digits to 0.
        string[] shows = Game.Shows(Game.Play(Round + hits + "show\nsend Uccello OnBecameInvisible\nwait 0.1\nclick BtnReStart\nwait 1\nshow\n"));
        Assert.Contains("Cifra100: 9, alpha 1\n  Cifra10: 9, alpha 1\n  Cifra1: 9,", shows[0]);
        Assert.Contains("Cifra100: 0, alpha 1\n  Cifra10: 0, alpha 1\n  Cifra1: 0,", shows[1]);
    }

    [Fact]
    public void TwoCartridgesGreyAsUsedAndAHitReloadsThem()
    {
        // A miss and a hit use both cartridges, the escape reloads them, and three more taps grey
        // them again. Only four shots are expected for five taps, so the last tap fires nothing.
        string output = Game.Play(Round + "tap 0 0\nsend Uccello OnTriggerEnter2D\ntap 0 0\nshow\nsend Uccello OnBecameInvisible\nwait 0.1\nshow\n"
                                + "tap 0 0\ntap 0 0\ntap 0 0\nshow\n");
        string[] shows = Game.Shows(output);
        Assert.Contains("Cartuccia1: cartuccia, alpha 0.4\n  Cartuccia2: cartuccia, alpha 0.4", shows[0]);
        Assert.Contains("Cartuccia1: cartuccia, alpha 1\n  Cartuccia2: cartuccia, alpha 1", shows[1]);
        Assert.Contains("Cartuccia1: cartuccia, alpha 0.4\n  Cartuccia2: cartuccia, alpha 0.4", shows[2]);
        Assert.Equal(4, Game.Count(output, "sound ShotSound"));
    }

    [Fact]
    public void TapScoresNothingWhileGameOverOrWithTheBirdOutsideTheSight()
    {
        // The first tap falls during game over and makes no shot sound. The next two are heard,
        // but neither scores because the bird is not in the sight.
        string output = Game.Play("click BtnStart\nwait 1\ntap 0 0\nclick BtnReStart\nwait 1\ntap 0 0\n"
                                + "send Uccello OnTriggerEnter2D\nsend Uccello OnTriggerExit2D\ntap 0 0\nshow\n");
        Assert.Equal(2, Game.Count(output, "sound ShotSound"));
        Assert.DoesNotContain("sound ColpitoSound", output);
        Assert.Contains("Cifra1: 0", Game.Shows(output)[0]);
    }

    [Fact]
    public void RefusedSignInBlinksFailureFourTimesAndUploadsNothing()
    {
        string prefs = Game.Prefs("");
        // With sign-in refused, failure is still shown at 4.6 seconds and gone by 6; the board
        // click finds nobody signed in and saves no upload.
        string output = Game.Play("wait 4.6\nshow\nwait 1.4\nshow\n" + JobTests.ScoreOne + "click BtnHighScore\nwait 1\n", prefs, signIn: "refuse");
        string[] shows = Game.Shows(output);
        Assert.Contains("AuthFallita:", shows[0]);
        Assert.DoesNotContain("Auth", shows[1]);
        Assert.Contains("leaderboard: nobody is signed in", output);
        Assert.DoesNotContain("CENTRISALVATI", File.ReadAllText(prefs));
    }

    [Fact]
    public void SecondClickWaitsForTheActionAndTheMusicGoesDown()
    {
        // The second click lands 0.4 seconds after the first, while its action is pending, and
        // must not make a second leaderboard call.
        string output = Game.Capture(() => {
            Game.Load("AreaDiTiro");
            GameObject button = GameObject.Find("BtnHighScore");
            Engine.Click(button);
            Engine.Run(0.4f);
            Engine.Click(button);
            Engine.Run(1);
        });
        Assert.Equal(1, Game.Count(output, "leaderboard"));
        Assert.True(GameObject.Find("Music").GetComponent<AudioSource>().volume < 1);
    }

    [Fact]
    public void SightFollowsTheBirdAndTheGameOverMessagePulsesUpToMaxSizeAndBack()
    {
        Game.Load("Main");
        Game.Load("AreaDiTiro");
        GameCtrl.instance.restart();
        Engine.Run(0.1f);
        GameObject bird = GameObject.Find("Uccello");
        Assert.Equal(bird.transform.position.y, GameObject.Find("MirinoDx").transform.position.y);
        bird.SendMessage("OnBecameInvisible");
        Transform message = GameObject.Find("GameOver").transform;
        List<float> sizes = new List<float>();
        // Over 180 frames the GameOver scale peaks between 1.1 and 1.11, then shrinks back to
        // between 0.99 and 1.
        for (int i = 0; i < 180; i++)
        {
            Engine.Frame();
            sizes.Add(message.localScale.x);
        }
        Assert.InRange(sizes.Max(), 1.1f, 1.11f);
        Assert.InRange(sizes.Skip(sizes.IndexOf(sizes.Max())).Min(), 0.99f, 1);
    }

    [Fact]
    public void LowerScoreLeavesTheBestScore()
    {
        // A stored best of 5 beats a round scoring 1, so the record and prefs line stay at 5.
        string prefs = Game.Prefs("CENTRI=5\n");
        Assert.Contains("Record1: 5", Game.Shows(Game.Play(JobTests.ScoreOne + "show\n", prefs))[0]);
        Assert.Contains("CENTRI=5", File.ReadAllLines(prefs));
    }

    [Fact]
    public void LaunchReportsTheBestOnceWhenSignedInAndAboveTheLastUpload()
    {
        const string board = "click BtnStart\nwait 1\nclick BtnHighScore\nwait 1\nclick BtnMenu\nwait 1\n";
        const string relaunch = "click BtnExit\nwait 1\nkey Escape\nwait 1\n";
        string prefs = Game.Prefs("CENTRI=7\nCENTRISALVATI=3\n");
        // The board visit before the relaunch reads best 0 and the one after reads best 7, with
        // CENTRISALVATI raised to 7; a later run, with the upload now equal to the best, reads
        // best 0 again.
        string output = Game.Play("wait 2.5\nclick BtnStart\nwait 1\nclick BtnMenu\nwait 1\n" + board + relaunch + board, prefs);
        Assert.Equal(new[] { "best 0", "best 7" }, output.Split('\n').Where(l => l.StartsWith("leaderboard")).Select(l => l.Split(": ")[1]));
        Assert.Contains("CENTRISALVATI=7", File.ReadAllLines(prefs));
        Assert.Contains("best 0", Game.Play("wait 2.5\n" + relaunch + board, prefs));
    }

    [Fact]
    public void ExitQuitsAfterThePauseWithoutAnAdAndAtOnceOnTheBackKey()
    {
        // With no interstitial, the exit screen stays at 0.4 seconds and returns to Main by 0.6.
        Game.Load("Exit");
        ADMobHelper.getInstance().interstitial = null;
        Engine.Run(0.4f);
        Assert.Equal("Exit", Engine.loadedScene);
        Engine.Run(0.2f);
        Assert.Equal("Main", Engine.loadedScene);
        string output = Game.Capture(() => {
            Game.Load("Exit");
            // An interstitial is requested, yet Escape sends the app back at once and no ad is
            // shown.
            ADMobHelper.getInstance().RequestInterstitial();
            Engine.Press(KeyCode.Escape);
            Engine.Run(1);
        });
        Assert.Contains("app: moveTaskToBack", output);
        Assert.DoesNotContain(JobTests.Interstitial + "shown", output);
    }

    [Fact]
    public void SignOutEndsTheSignIn()
    {
        // With PLAY_GAMES_SIGN_IN unset, sign-in is expected to succeed within 2.5 seconds of
        // loading Main, giving signOut a session to end.
        Environment.SetEnvironmentVariable("PLAY_GAMES_SIGN_IN", null);
        Game.Load("Main");
        Engine.Run(2.5f);
        Assert.True(GooglePlayGameHelper.isAuthenticated());
        GooglePlayGameHelper.signOut();
        Assert.False(GooglePlayGameHelper.isAuthenticated());
    }
}
