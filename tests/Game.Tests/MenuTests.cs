// One test for each thing the menu offers a player, played through the scene Setting with the start's typed commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The menu's player: reads the screen, starts the menu again with changed PlayerPrefs.
public abstract class MenuPlayer : Player
{
    // Every text shown at path on a screen (its sounds: path "sounds"), and the first one on the screen now.
    protected static string[] Shown(string screen, string path) => screen.Split('\n').Select(l => l.TrimEnd('\r'))
        .Where(l => l.StartsWith(path + ": ")).Select(l => l.Substring(path.Length + 2)).ToArray();

    /// <summary>
    /// Asks for a new screen dump on each call, so it reads the screen as it is at that moment.
    /// </summary>
    protected string[] Shown(string path) => Shown(Run("screen"), path);

    /// <summary>
    /// Null when nothing is shown at the path; the tests use this to assert that a panel or label
    /// is hidden.
    /// </summary>
    protected string Text(string path) => Shown(path).FirstOrDefault();

    // The menu started again with these PlayerPrefs, its first frame run.
    protected void Restart(params (string key, object value)[] prefs)
    {
        // Ints go to SetInt; every other value is cast to string and stored with SetString.
        foreach (var (k, v) in prefs)
            if (v is int i) PlayerPrefs.SetInt(k, i); else PlayerPrefs.SetString(k, (string)v);
        // The prefs are written before the load so that the scene's Awake methods, such as the
        // first-start check on lastTime, read them.
        Host.LoadScene("Setting");
        Host.Frame();
    }

    /// <summary>
    /// Uses the same local DateTime.ToString form that JsonDate stores in lastTime, so the menu can
    /// parse the time away.
    /// </summary>
    protected static string Ago(int seconds) => DateTime.Now.AddSeconds(-seconds).ToString();
}

public class MenuTests : MenuPlayer
{
    [Fact]
    public void SwipeSelectsTheNextSong()
    {
        // Best score and stars are stored under the id 1 that the swipe selects; the two stars
        // show as two "*" texts on the second card.
        Restart(("Key_BestScore1", 500), ("Key_Stars1", 2));
        Assert.Equal("Twinkle Twinkle Little Star", Text("Canvas/SongName"));
        Run("drag 800 300 200 300", "frames 10");
        Assert.Equal(1, PlayerPrefs.GetInt("Key_TheMusicID"));
        Assert.Equal("0_Mary_Had_A_Little_Lamb", PlayerPrefs.GetString("Key_MusicPlayStr"));
        Assert.Equal("Mary Had A Little Lamb", Text("Canvas/SongName"));
        Assert.Equal("Best: 500", Text("Canvas/BestScore"));
        Assert.Equal("Traditional", Text("Canvas/Cards/Card2/Author"));
        Assert.Equal(new[] { "*", "*" }, Shown("Canvas/Cards/Card2/Star1").Concat(Shown("Canvas/Cards/Card2/Star2")).Concat(Shown("Canvas/Cards/Card2/Star3")));
    }

    [Fact]
    public void BackgroundMusicPlaysTheSongsNotesAndStops()
    {
        // With music on, the sounds line starts with "click" and is followed by note names; with
        // music off it stays empty.
        Run("frames 10", "screen", "click SoundControl BackMusiccontrol", "frames 120");
        string on = Run("screen");
        Assert.Equal("On", Shown(on, "Canvas/Settings/Music/Text")[0]);
        Assert.Matches("^click( [a-g][0-9]m?)+$", Shown(on, "sounds")[0]);
        Run("click SoundControl BackMusiccontrol", "frames 1", "screen", "frames 120");
        string off = Run("screen");
        Assert.Equal("Off", Shown(off, "Canvas/Settings/Music/Text")[0]);
        Assert.Equal("", Shown(off, "sounds")[0]);
        // With sound off even a swipe plays nothing, and the setting is still off after a restart.
        Run("click SoundControl ChangeSounds", "screen", "drag 800 300 200 300");
        string mute = Run("screen");
        Assert.Equal("Off", Shown(mute, "Canvas/Settings/Sound/Text")[0]);
        Assert.Equal("Mary Had A Little Lamb", Shown(mute, "Canvas/SongName")[0]);
        Assert.Equal("", Shown(mute, "sounds")[0]);
        Restart();
        Assert.Equal("Off", Text("Canvas/Settings/Sound/Text"));
    }

    [Fact]
    public void StaminaIsFullThenComesBackForTheTimeAway()
    {
        // A first start has no lastTime, so JsonDate fills stamina to 15 with no countdown.
        Run("frames 2");
        Assert.Equal("15/15", Text("Canvas/TopBar/Stamina"));
        Assert.Null(Text("Canvas/TopBar/Countdown"));
        // 420 s away returns two points (2 × 180 = 360), and 60 s into the third period leaves 120
        // s, shown as 02:00 or 01:59.
        Restart(("Key_tili", 10), ("Key_zuanshi", 7), ("lastTime", Ago(7 * 60)));
        Assert.Equal("12/15", Text("Canvas/TopBar/Stamina"));
        Assert.Equal("7", Text("Canvas/TopBar/Gems"));
        Assert.Matches("^0(2:00|1:59)$", Text("Canvas/TopBar/Countdown"));
    }

    [Fact]
    public void ShopSellsStaminaForGemsAndUnpaidPacksGiveNothing()
    {
        Restart(("Key_zuanshi", 50));
        Run("click TheTilizuanshi ShowShoping", "frames 5", "click ShopContrpl ShowTiliShoping");
        Assert.Equal("10 Energy: 40 Gems", Text("Canvas/Shop/Energy/Item5/Text"));
        // 50 gems pays the 40 once, leaving 10 gems and 25 stamina; a second try is refused and
        // changes nothing.
        Run("click ShopingControl Pay50DiamondTili", "frames 1");
        Assert.Equal("25/15", Text("Canvas/TopBar/Stamina"));
        Assert.Equal("10", Text("Canvas/TopBar/Gems"));
        Run("click ShopingControl Pay50DiamondTili", "frames 1");
        Assert.Equal("Not enough gems", Text("Canvas/Message"));
        Assert.Equal("25/15", Text("Canvas/TopBar/Stamina"));
        Assert.Equal("10", Text("Canvas/TopBar/Gems"));
        // The store stub fails unpaid purchases, so the gem pack grants nothing and both the prefs
        // and the label stay at 10.
        Run("click ShopContrpl ShowBaoshiShoping", "click ShopingControl PayTheDiamond50", "frames 1");
        Assert.Equal("10", Text("Canvas/TopBar/Gems"));
        Assert.Equal(10, PlayerPrefs.GetInt("Key_zuanshi"));
    }

    [Fact]
    public void PlayStartsTheSongUnlessLockedOrOutOfStamina()
    {
        // For the song reached by one swipe, the play click leaves the menu scene in place.
        Run("frames 2", "drag 800 300 200 300", "click ImageControl GOTOPLay", "frames 20");
        Assert.Equal("Setting", SceneManager.GetActiveScene().name);
        // With 0 stamina, play opens the shop and does not start the song.
        Restart(("Key_tili", 0), ("Key_TheMusicImages", 0));
        Run("frames 2", "click ImageControl GOTOPLay", "frames 20");
        Assert.Equal("Setting", SceneManager.GetActiveScene().name);
        Assert.True(GameObject.Find("Canvas/Shop") != null);
        Restart(("Key_tili", 5));
        // With stamina, play goes to Loading first and reaches the song's scene after a few more
        // frames.
        Run("frames 2", "click ImageControl GOTOPLay", "frames 10");
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Run("frames 35");
        Assert.Equal("Play 2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RankingsListTheServersPlayersInOrder()
    {
        // The song ranking shows the server's players in ranked order, one Item_Other per player.
        Run("frames 2", "click RankingList rankinglist", "click RankingControl InstRangking", "frames 120");
        const string item = "Canvas/Rankings/Panels/RankingPanel(Clone)/Scroll View/Viewport/Content/Item_Other(Clone)/";
        Assert.Equal(new[] { "Bruno", "Alice", "Chen", "Emil" }, Shown(item + "User_Name"));
        Assert.Equal(new[] { "9600", "9200", "7100", "4300" }, Shown(item + "User_Grade"));
        // The World tab: the song's ranking again, in one panel; the tabs' colours.
        Run("click RankingControl InputWorldBut", "frames 120");
        Assert.Single(Host.SceneObjects, g => g.name == "RankingPanel(Clone)");
        Assert.Equal(new[] { "Bruno", "Alice", "Chen", "Emil" }, Shown(item + "User_Name"));
        // Clicking the World tab again keeps a single ranking panel and does not add more.
        Run("click RankingControl InputWorldBut", "click RankingControl InputWorldBut", "frames 2");
        Assert.Single(Host.SceneObjects, g => g.name == "RankingPanel(Clone)");
        Run("click RankingControl ShowWorldRanking");
        // After ShowWorldRanking the first tab button is fully transparent and the second is
        // opaque.
        Assert.Equal(new[] { 0f, 1f }, RankingControl._instance.ButtonColor.Select(b => b.GetComponent<Image>().color.a));
        Run("click Return ReturnSetting", "frames 2");
        Assert.Null(Text("Canvas/Rankings/Title"));
        Run("click RankingList ShowAllScoreRanking", "frames 120");
        Assert.Equal("Overall ranking", Text("Canvas/Rankings/Title"));
        Assert.Equal(new[] { "Alice", "Chen", "Bruno", "Dana", "Emil" }, Shown(item + "User_Name"));
        // Without a sign-in the friends tab shows only the login prompt.
        Run("click RankingControl InputFriendsBut", "frames 2");
        Assert.Equal("Login to upload score", Text("Canvas/Rankings/Login/Text"));
        Run("click Return ReturnSetting");
        string empty = Path.Combine(Save, "empty.txt");
        Directory.CreateDirectory(Save);
        File.WriteAllText(empty, "");
        // An empty table makes the ranking server throw, so no player is listed and the no-network
        // message appears.
        Host.RegisterServer("ranking.example", new RankingServer(empty).Handle);
        Run("frames 2", "click RankingList rankinglist", "click RankingControl InstRangking", "frames 310");
        Assert.Empty(Shown(item + "User_Name"));
        Assert.Equal("No network, please try again later", Text("Canvas/Message"));
    }

    [Fact]
    public void MoreGamesShowsTitlesIconsAndOpensTheStorePage()
    {
        // The promotion list has three games, so Game4 does not exist; Game2's icon is the
        // 64-pixel texture from the server.
        Run("frames 10", "click MoreGames SetActive true", "frames 10");
        Assert.Equal("Piano Ball", Text("Canvas/MoreGames/Game1/Text"));
        Assert.Equal("Sky Hop", Text("Canvas/MoreGames/Game3/Text"));
        Assert.Null(GameObject.Find("Canvas/MoreGames/Game4"));
        Assert.Equal(64, GameObject.Find("Canvas/MoreGames/Game2/Icon").GetComponent<Image>().sprite.texture.width);
        // The second game opens the store page for its package name, the one listed under id 102.
        Assert.Contains("Opening market://details?id=com.example.tilerun", Console("click ShowMoreGame twoGame"));
    }

    [Fact]
    public void ExitAsksToLeave()
    {
        Run("frames 2");
        Assert.Null(Text("Canvas/Exit/Text"));
        // The exit question appears only after ExutGame is clicked.
        Run("click PayAndAdMod ExutGame");
        Assert.Equal("Exit the game?", Text("Canvas/Exit/Text"));
    }
}
