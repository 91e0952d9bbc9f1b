// One test for each thing the play scene offers a player, played from the menu into the scene Play 2 with the start's typed commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The play scene's player: starts the selected song, reads the screen, the HP bar and the console.
public abstract class PlayPlayer : Player
{
    // From the menu (its first frames run): the selected song (scene Loading, then Play 2, ready for touches); with tap,
    // the tap that starts it (the ball goes to the left lane).
    protected void StartSong(bool tap = true)
    {
        // Two frames let the menu settle before the click; the 200 frames after it cover scene
        // Loading and then Play 2, so callers get the play scene ready for touches.
        Run("frames 2", "click ImageControl GOTOPLay", "frames 200");
        // Without this tap the song waits, so tests can check the scene before play or start it
        // themselves.
        if (tap) Run("tap 540 900");
    }

    // Taps to switch lanes, each followed by its number of frames.
    protected void Taps(string frames)
    {
        // The string is split on single spaces: "27 29" gives a tap then 27 frames, then a tap
        // then 29 frames.
        foreach (string n in frames.Split(' ')) Run("tap 540 900", "frames " + n);
    }

    // The text of the active object at path, or null.
    protected static string Text(string path) => GameObject.Find(path)?.GetComponent<Text>().text;

    /// <summary>
    /// GameObject.Find returns only active objects, so a hidden object counts as not shown.
    /// </summary>
    protected static bool Shows(string path) => GameObject.Find(path) != null;

    /// <summary>
    /// HP is the value of the Slider on the object holding TheScoreHp, so a full bar reads 1.
    /// </summary>
    protected static float Hp => TheScoreHp._instance.GetComponent<Slider>().value;

    /// <summary>
    /// The z of "GameObject" is read twice by a test to tell whether the ball moved forward between
    /// the readings.
    /// </summary>
    protected static float BallZ => GameObject.Find("GameObject").transform.position.z;

    // The game started again at the menu, with these PlayerPrefs (as a later start would read them).
    protected void Reopen(params (string key, int value)[] prefs)
    {
        // The prefs are written before the menu loads, so the menu reads them as it would on a
        // later start.
        foreach (var (k, v) in prefs) PlayerPrefs.SetInt(k, v);
        Host.LoadScene("Setting");
    }

    protected static string Scene => SceneManager.GetActiveScene().name;
}

public class PlayTests : PlayPlayer
{
    // Twinkle Twinkle Little Star played whole: after the tap to start, a tap before each note switches lanes
    // (the second and third left out: one note missed); each tap's frames after it.
    const string Song = "27 29 28 28 57 28 28 28 28 27 28 57 28 28 28 28 28 28 57 28 28 28 28 28 28 57 28 28 28 28 28 108";

    [Fact]
    public void PlayingASongScoresItAndTheMenuShowsTheBest()
    {
        StartSong(false);
        Assert.Equal("Play 2", Scene);
        // Before the starting tap Key_tili is still 15; the tap takes one, as the check after it
        // shows.
        Assert.Equal(15, PlayerPrefs.GetInt("Key_tili"));
        Assert.Contains(Host.SceneObjects, g => g.name == "Enemy2(Clone)");
        Run("tap 540 900", "frames 45");
        Assert.Equal(14, PlayerPrefs.GetInt("Key_tili"));
        // 45 frames after the tap let the first note pass unplayed: one miss, and HP drops from 1
        // to 0.9.
        Assert.Equal((1, 0.9f), (MissControl._instance.MissNum, Hp));
        Run("frames 31");
        // Console catches what the whole song prints, so the end can be counted below.
        string console = Console(() => Taps(Song));
        // Both hands' tracks end; the end (analytics, end screen, music stop) runs once.
        Assert.Single(console.Split('\n'), l => l.Contains("FinishLevel Level Play"));
        var m = MissControl._instance;
        // One miss and 33 hits: the first note is missed and every other note is hit.
        Assert.Equal((1, 33), (m.MissNum, m.GoodNum + m.PrefectNum));
        Assert.True(m.PrefectNum > 0 && m.GoodNum > 0);
        // A miss sets the combo to 0, so after the single early miss the combo equals the 33 hits.
        Assert.Equal(33, TheScoreHp._instance.ComboNum);
        Assert.True(TheScoreHp._instance.CollidrDiamonds > 0);
        // On a new install this pref equals the diamonds caught in this game, so each caught
        // diamond adds one to it.
        Assert.Equal(TheScoreHp._instance.CollidrDiamonds, PlayerPrefs.GetInt("Key_zuanshi"));
        string score = Text("Canvas/Score");
        Assert.Equal("Score " + score, Text("Canvas/GameOver/Score"));
        Assert.Equal("Miss 1", Text("Canvas/GameOver/Miss"));
        Assert.Equal("Perfect " + m.PrefectNum, Text("Canvas/GameOver/Perfect"));
        int stars = Enumerable.Range(1, 3).Count(k => Shows("Canvas/Star" + k));
        Assert.True(stars > 0);
        // Back at the menu, the song's card shows this score as best and the same number of stars.
        Run("click StopGame SelectMusic", "frames 2");
        Assert.Equal("Setting", Scene);
        Assert.Equal("Best: " + score, Text("Canvas/BestScore"));
        Assert.Equal(stars, Enumerable.Range(1, 3).Count(k => Shows("Canvas/Cards/Card1/Star" + k)));
    }

    [Fact]
    public void PauseResumeRestartAndHome()
    {
        StartSong();
        Run("frames 60", "click StopGame StopTheGame", "frames 60");
        string[] buttons = { "Resume", "Restart", "Home" };
        Assert.Equal(buttons, buttons.Select(b => Text("Canvas/Pause/" + b + "/Text")));
        // While paused the ball stays put for 60 frames; after Resume it moves on.
        float z = BallZ;
        Run("frames 60");
        Assert.Equal(z, BallZ);
        Run("click StopGame BeginTheGame", "frames 60");
        Assert.False(Shows("Canvas/Pause/StopBG"));
        Assert.True(BallZ > z);
        PlayerPrefs.SetInt("Key_OnceTips", 2);
        Run("click StopGame ResetGame", "frames 1");
        Assert.Equal("Loading", Scene);
        // The restart goes through Loading and takes one more from Key_tili after its tap: 15, 14,
        // then 13.
        Run("frames 170", "tap 540 900", "frames 2");
        Assert.Equal(("Play 2", 13), (Scene, PlayerPrefs.GetInt("Key_tili")));
        // With Key_tili at 0 the restart is refused: the scene stays Play 2 and the pause panel
        // shows the message.
        PlayerPrefs.SetInt("Key_tili", 0);
        Run("click StopGame StopTheGame", "frames 60", "click StopGame ResetGame", "frames 2");
        Assert.Equal(("Play 2", "Lack of physical strength！"), (Scene, Text("Canvas/Pause/NoStamina/Text")));
        Run("click StopGame SelectMusic", "frames 1");
        Assert.Equal("Setting", Scene);
    }

    [Fact]
    public void AtZeroHpGemsOrAVideoReviveElseGameOver()
    {
        Reopen(("Key_zuanshi", 20), ("Key_OverNum", 9), ("Key_NoAD", 1));
        StartSong();
        // From full HP each S key takes 0.7 (see the last test), so two reach 0 and open the
        // revive panel.
        Run("key S", "key S", "frames 100");
        // The countdown starts at 10 and the first revive costs 15 gems; 60 frames later it shows
        // 9.
        Assert.Equal(("10", "15"), (Text("Canvas/Resurrect/Full/Count"), Text("Canvas/Resurrect/Full/Gems/Price")));
        Run("frames 60");
        Assert.Equal("9", Text("Canvas/Resurrect/Full/Count"));
        Run("click UIPlayerResurrect SubDiamondtoResurrect", "frames 100");
        // 20 - 15 leaves 5 gems, and the revive refills HP to 1.
        Assert.Equal((5, 1f), (PlayerPrefs.GetInt("Key_zuanshi"), Hp));
        Run("frames 200", "tap 540 900", "key S", "key S", "frames 100");
        // The second revive costs 20, more than the 5 gems left, so the gem button opens the
        // not-enough panel.
        Assert.Equal("20", Text("Canvas/Resurrect/Full/Gems/Price"));
        Run("click UIPlayerResurrect SubDiamondtoResurrect", "frames 1");
        Assert.Equal("Not enough gems!", Text("Canvas/Resurrect/NoFull/NotEnough"));
        // The buy button only prints its store line here; the gem count stays at 5.
        Assert.Contains("Store: buy diamond100", Console("click UIPlayerResurrect PaydiaMond", "frames 1"));
        Assert.Equal(5, PlayerPrefs.GetInt("Key_zuanshi"));
        Run("click UIPlayerResurrect BackGame", "frames 1");
        // The video revive still runs the rewarded video even with Key_NoAD set.
        Assert.Contains("Ads: rewarded video", Console("click UIPlayerResurrect SeeMoveToResrrect", "frames 100"));
        Assert.Equal(1f, Hp);
        // The 10th game over: no video ad once no-ads is bought.
        Assert.DoesNotContain("Ads:", Console("frames 200", "tap 540 900", "key S", "key S", "frames 100"));
        Assert.True(Shows("Canvas/GameOver"));
        Assert.False(Shows("Canvas/Resurrect"));
    }

    [Fact]
    public void TheChosenBallIsKeptAndFramed()
    {
        StartSong(false);
        Assert.Equal("Balls", Text("Canvas/BallChoice/ChooseBall/Text"));
        Run("click PlaySelectBall GotoSelectBalls", "click Canvas/BallChoice/SelectBalls/Ball5 ShowThisObjtag",
            "click PlaySelectBall HideSelectBalls", "frames 1");
        // Ball5 is stored as 4: the pref counts balls from 0.
        Assert.Equal(4, PlayerPrefs.GetInt("Key_TheBallNum"));
        Assert.False(Shows("Canvas/BallChoice/SelectBalls"));
        Run("click StopGame SelectMusic", "frames 1");
        StartSong(false);
        Run("click PlaySelectBall GotoSelectBalls");
        var balls = SelectBall._instance.Balls;
        Run("frames 2");
        // Once the ball list opens again, two frames move the frame Kuang onto the kept ball,
        // balls[4].
        Assert.Equal(balls[4].transform.position, SelectBall._instance.Kuang.transform.position);
    }

    [Fact]
    public void TipsOnTheSecondPlayThroughThreePages()
    {
        StartSong(false);
        Assert.False(Shows("Canvas/TipsControl/Tips"));
        Run("click StopGame SelectMusic", "frames 1");
        StartSong();
        Assert.True(Shows("Canvas/TipsControl/Tips"));
        // The tap while the tips show does not start the song, so Key_tili stays 15 until the tap
        // after the last page.
        Assert.Equal(15, PlayerPrefs.GetInt("Key_tili"));
        var tips = TipsControl._instance;
        string Page() => tips.tipsBG.sprite.texture.name + " " + tips.Buttonimage.sprite.texture.name;
        Assert.Equal("tips1 next", Page());
        Run("click TipsControl NextButton");
        Assert.Equal("tips2 next", Page());
        Run("click TipsControl NextButton");
        Assert.Equal("tips3 ok", Page());
        Run("click TipsControl NextButton", "tap 540 900", "frames 1");
        Assert.False(Shows("Canvas/TipsControl/Tips"));
        Assert.Equal(14, PlayerPrefs.GetInt("Key_tili"));
        Run("click StopGame SelectMusic", "frames 1");
        StartSong(false);
        // The tips show only on the second play; the third play opens without them.
        Assert.False(Shows("Canvas/TipsControl/Tips"));
    }

    [Fact]
    public void RateUsAfterTheFifthGameOver()
    {
        // 35 gems pay the two revives, 15 then 20, and four earlier game overs make this game's
        // end the fifth.
        Reopen(("Key_OverNum", 4), ("Key_zuanshi", 35));
        StartSong();
        for (int i = 0; i < 2; i++)
            Run("key S", "key S", "frames 100", "click UIPlayerResurrect SubDiamondtoResurrect", "frames 300", "tap 540 900");
        Run("key S", "key S", "frames 100");
        Assert.True(Shows("Canvas/GameOver"));
        Assert.Equal("Rate us", Text("Canvas/RateUs/Text"));
        int Stars() => Enumerable.Range(1, 5).Count(k => Shows("Canvas/RateUs/Star" + k));
        Run("slide Canvas/RateUs/Slider 0.7", "frames 1");
        // A slider at 0.7 lights 4 of 5 stars and 0.05 lights none.
        Assert.Equal(4, Stars());
        Run("slide Canvas/RateUs/Slider 0.05", "frames 1");
        Assert.Equal(0, Stars());
        Run("slide Canvas/RateUs/Slider 0.7", "frames 1");
        Assert.Equal(4, Stars());
        // With 4 stars the rate button prints its opening line and hides the panel.
        Assert.Contains("Opening market://details?id=", Console("click TheScoreHp GotoHttp"));
        Assert.False(Shows("Canvas/RateUs"));
        Run("click Canvas/RateUs SetActive true", "slide Canvas/RateUs/Slider 0.4", "frames 1");
        // At 0.4 the button opens nothing but still hides the panel.
        Assert.DoesNotContain("Opening", Console("click TheScoreHp GotoHttp"));
        Assert.False(Shows("Canvas/RateUs"));
    }

    [Fact]
    public void TestKeysChangeSpeedTakeHpAndPrintTheAvatar()
    {
        StartSong();
        Run("key Z", "key Z");
        // Each Z doubles nothing past 2: two presses give a time scale of 2, and X sets it back to
        // 1.
        Assert.Equal(2f, Time.timeScale);
        Run("key X");
        Assert.Equal(1f, Time.timeScale);
        Run("key S");
        Assert.Equal(0.3f, Hp, 4);
        Assert.Contains("avatar", Console("key W"));
    }
}
