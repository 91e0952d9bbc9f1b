// The rules that play rests on: the song's steps and piano notes, score, combos and stars, HP and death, revives.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayRuleTests : PlayPlayer
{
    // The selected song's scene, straight (the menu locks songs whose previous song has no score).
    void Play(string song)
    {
        // The "0_" prefix matches the resource names "song/0_..." that the tests register for a
        // song's hands.
        PlayerPrefs.SetString("Key_MusicPlayStr", "0_" + song);
        Host.LoadScene("Play 2");
    }

    // Runs frames until done() holds; returns the HP change of the last frame.
    static float Until(System.Func<bool> done)
    {
        // Bounded at 200 frames, so a rule that never fires fails the test instead of hanging it.
        for (int i = 0; i < 200; i++)
        {
            // HP is read before each frame, so only the last frame's change is returned and
            // earlier frames' changes are dropped.
            float hp = Hp;
            Host.Frame();
            if (done()) return Hp - hp;
        }
        throw new Xunit.Sdk.XunitException("did not happen in 200 frames");
    }

    // The spawner's obstacle or diamond, just ahead of the ball in its lane.
    static GameObject Ahead(GameObject prefab) =>
        Object.Instantiate(prefab, GameObject.Find("GameObject/Player").transform.position + new Vector3(0, 0, 0.5f), Quaternion.identity);

    [Fact]
    public void SongStepsBecomeNotesInAlternateLanesAndTheirPianoNotes()
    {
        // No song chosen yet (the scene opened first): Serenade in D minor, both hands.
        Host.LoadScene("Play 2");
        // One frame lets the scene start. The sounds taken next are thrown away, so only the
        // piano's notes are compared.
        Run("frames 1");
        Host.TakeSounds();
        PlayTheMusics._instance.JosnJiexi();
        PlayTheMusics._instance.PlayLeftMusic();
        Run("frames 100");
        Assert.Equal("a4 d3 a4m a4 d5 d3 a4", string.Join(" ", Host.TakeSounds()));
        // Eine Kleine Nachtmusik, right hand: 23 steps, g4 675 ms, d4 225 ms...: a note after each step of 300 ms or more,
        // one for short steps that add up to 600 ms (not among the last five), the end note last.
        Play("Eine_Kleine_Nachtmusik");
        Run("frames 900");
        // Copies made by Instantiate carry "(Clone)" in their names, so it is stripped before
        // comparing.
        string notes = string.Join(" ", Host.SceneObjects.Where(g => g.GetComponent<enemy2>() != null).Select(g => g.name.Replace("(Clone)", "")));
        // 14 notes from 23 steps. The lanes alternate starting with Enemy2, and the end note takes
        // the last place.
        Assert.Equal(string.Join(" ", Enumerable.Repeat("Enemy2 Enemy", 6)) + " Enemy2 EndNote", notes);
        // The piano (PlayTheMusics): each step's note name is the clip's, musicclup[k] being note number k + 20.
        Host.TakeSounds();
        // Parsing again starts the piano for the song now loaded.
        PlayTheMusics._instance.JosnJiexi();
        Run("frames 800");
        Assert.Equal("g4 d4 g4 d4 g4 d4 g4 b4 d5 c5 a4 c5 a4 c5 a4 f4m a4 d4 b4 a4 g4 f4m g4", string.Join(" ", Host.TakeSounds()));
        // Sharps of octave 3 written ##f3, ##g3, in both hands' files.
        foreach (string hand in new[] { "0_", "1_" })
            Host.RegisterResource("song/" + hand + "Sharps", new TextAsset(System.Convert.ToBase64String(
                System.Text.Encoding.UTF8.GetBytes("[[\"##f3\",300,false],[\"##g3\",300,false],[\"##a3\",300,false]]"))));
        // Each registered step is base64 JSON of [name, ms, flag]. 300 ms steps give one note
        // each.
        Play("Sharps");
        Run("frames 1");
        Host.TakeSounds();
        PlayTheMusics._instance.JosnJiexi();
        Run("frames 100");
        // A sharp plays the clip with the "m" suffix, as f4m does in the song above.
        Assert.Equal("f3m g3m a3m", string.Join(" ", Host.TakeSounds()));
    }

    [Fact]
    public void GoodScores2AndPerfect3TimesTheComboTensAndStarsComeAt25_58And99Percent()
    {
        StartSong(false);
        var score = ScoreNum._instance;
        // The multiplier is the combo's tens, never below 1. Combo 9 gives 2 and 3, 57 gives 5 x 2
        // = 10 and 5 x 3 = 15, and 101 scores the same as 100.
        foreach (var (combo, good, perfect) in new[] { (9, 2, 3), (20, 4, 6), (57, 10, 15), (100, 20, 30), (101, 20, 30) })
        {
            TheScoreHp._instance.ComboNum = combo;
            int before = ScoreNum.Scorenum;
            score.Scorecontrol();
            Assert.Equal(before + good, ScoreNum.Scorenum);
            score.PrefectScorecontrol();
            Assert.Equal(before + good + perfect, ScoreNum.Scorenum);
        }
        // The on-screen score follows the running total.
        Assert.Equal(ScoreNum.Scorenum.ToString(), Text("Canvas/Score"));
        // Twinkle Twinkle Little Star: 34 notes, 3 points each, 3 x (n / 10) from the 10th on: 156 x 0.6 = 93 points for 100 %.
        foreach (var (points, stars) in new[] { (23, 0), (24, 1), (53, 1), (54, 2), (92, 2), (93, 3) })
        {
            ScoreNum.Scorenum = points;
            // A few frames let the stars catch up with the new score.
            Run("frames 7");
            Assert.Equal(stars, Enumerable.Range(1, 3).Count(k => Shows("Canvas/Star" + k)));
        }
        // A chart of 200 notes: from the 100th on, 30 points a note, as scoring gives: 4380 x 0.6 = 2628 points for 100 %.
        Host.LoadScene("Play 2");
        Run("frames 1");
        // Setting the note count after the first frame makes the threshold follow this count
        // rather than the song's.
        ScoreNum._instance.Totelnote = 200;
        ScoreNum.Scorenum = 2628;
        Run("frames 16");
        Assert.Equal(3, Enumerable.Range(1, 3).Count(k => Shows("Canvas/Star" + k)));
    }

    [Fact]
    public void MissesAndObstaclesTakeHpHitsAddItAndAt0TheRevivePanelOpens()
    {
        StartSong();
        var m = MissControl._instance;
        var hp = TheScoreHp._instance;
        // A miss takes 0.1 and resets the combo.
        Assert.Equal(-0.1f, Until(() => m.MissNum == 1), 4);
        Assert.Equal(0, hp.ComboNum);
        // A good adds 0.01 HP and one to the combo.
        Assert.Equal(0.01f, Until(() => m.GoodNum == 1), 4);
        Assert.Equal(1, hp.ComboNum);
        // A tap 29 frames on lands the next note as a perfect.
        Run("frames 29", "tap 540 900");
        Assert.Equal(0.01f, Until(() => m.PrefectNum == 1), 4);
        Assert.Equal(2, hp.ComboNum);
        Assert.Contains(Host.SceneObjects, g => g.name == "Combo(Clone)");
        var spawn = SpwanEnemy._instance;
        var obstacle = Ahead(spawn.Zhuangaiwu);
        // The collider is disabled on the hit, so one obstacle takes 0.7 only once.
        Assert.Equal(-0.7f, Until(() => !obstacle.GetComponent<BoxCollider>().enabled), 4);
        var gems = (PlayerPrefs.GetInt("Key_zuanshi"), hp.CollidrDiamonds);
        var diamond = Ahead(spawn.Diamond);
        Until(() => !diamond.activeSelf);
        // A diamond adds one to the saved gems and to this game's count.
        Assert.Equal((gems.Item1 + 1, gems.Item2 + 1), (PlayerPrefs.GetInt("Key_zuanshi"), hp.CollidrDiamonds));
        // HP is 1 - 0.1 + 0.01 + 0.01 - 0.7 = 0.22 here, so this hit leaves the slider at its
        // minimum of 0.
        Ahead(spawn.Zhuangaiwu);
        Until(() => Hp == 0);
        Run("frames 40");
        Assert.True(Shows("Canvas/Resurrect"));
        Assert.False(Shows("Canvas/HP/HPText") || Shows("GameObject/Player"));
    }

    [Fact]
    public void RevivesCost15Then20AVideoOnceAGameAndTheCountdownEndsTheGame()
    {
        // With 19 game overs saved, this game's is the 20th.
        Reopen(("Key_zuanshi", 15), ("Key_OverNum", 19), ("Key_NoAD", 1));
        StartSong();
        // Each S takes 0.7, so two empty the HP.
        Run("key S", "key S", "frames 40");
        Assert.Equal("15", Text("Canvas/Resurrect/Full/Gems/Price"));
        Run("click UIPlayerResurrect SeeMoveToResrrect", "frames 300");
        // The video revive fills the HP.
        Assert.Equal((1f, 4), (Hp, PlayerPrefs.GetInt("Key_OnceNum")));
        Run("tap 540 900", "key S", "key S", "frames 40");
        Assert.Equal("20", Text("Canvas/Resurrect/Full/Gems/Price"));
        Run("click UIPlayerResurrect SeeMoveToResrrect", "frames 1");
        // After one video revive, a second in the same game is refused.
        Assert.Equal("Insufficient number of times", Text("Canvas/Resurrect/Erroe/Text"));
        // 15 gems are short of the 20 asked, so the not-enough panel opens.
        Run("click UIPlayerResurrect SubDiamondtoResurrect", "frames 120");
        Assert.True(Shows("Canvas/Resurrect/NoFull"));
        // Back from the not-enough panel: the countdown, stopped there, goes on; a tick a second, with its sound.
        Run("click UIPlayerResurrect BackGame");
        Host.TakeSounds();
        var counts = new List<string>();
        string console = Console(() =>
        {
            for (int i = 0; i < 900 && !Shows("Canvas/GameOver"); i++)
            {
                Run("frames 1");
                string c = Text("Canvas/Resurrect/Full/Count");
                // Only changes are recorded, so each number appears once however many frames show
                // it.
                if (!string.IsNullOrEmpty(c) && c != counts.LastOrDefault()) counts.Add(c);
            }
        });
        Assert.Equal("10 9 8 7 6 5 4 3 2 1 0", string.Join(" ", counts));
        Assert.Equal(12, Host.TakeSounds().Count(s => s == "countdown"));
        Assert.False(Shows("Canvas/Resurrect"));
        // The 20th game over: no video ad once no-ads is bought.
        Assert.Equal((15, 20), (PlayerPrefs.GetInt("Key_zuanshi"), PlayerPrefs.GetInt("Key_OverNum")));
        Assert.DoesNotContain("Ads:", console);
    }
}
