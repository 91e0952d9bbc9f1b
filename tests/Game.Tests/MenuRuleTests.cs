// The rules that the menu rests on: stamina, shop, purchases, rankings, the promotion list, the song carousel's ends.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class MenuRuleTests : MenuPlayer
{
    [Fact]
    public void StaminaComesBackOnePer180sUpTo15()
    {
        // Two hours away is far past a refill, so 14 becomes 15 (the cap), no countdown shows, and
        // the timer is back to a full 180.
        Restart(("Key_tili", 14), ("lastTime", Ago(2 * 3600)));
        Assert.Equal("15/15", Text("Canvas/TopBar/Stamina"));
        Assert.Null(Text("Canvas/TopBar/Countdown"));
        Assert.Equal(180, PlayerPrefs.GetInt("Key_tilitimer1"));
        // Stamina above the cap, as from the shop, is kept and not cut back to 15.
        Restart(("Key_tili", 25), ("lastTime", Ago(2 * 3600)));
        Assert.Equal("25/15", Text("Canvas/TopBar/Stamina"));
        // 50 seconds into a 180-second period leaves 130 s, shown as 02:10, or 02:09 if a second
        // ticks first.
        Restart(("Key_tili", 3), ("lastTime", Ago(50)));
        Assert.Equal("3/15", Text("Canvas/TopBar/Stamina"));
        Assert.Matches("^02:(10|09)$", Text("Canvas/TopBar/Countdown"));
        // A stored timer of 60 with 50 seconds away leaves 10 s.
        Restart(("Key_tili", 3), ("Key_tilitimer1", 60), ("lastTime", Ago(50)));
        Assert.Matches("^00:(10|09)$", Text("Canvas/TopBar/Countdown"));
        // After 100 seconds, one point returns at 60 s, and 40 s of the next 180-second period
        // have passed, leaving 140 s (02:20).
        Restart(("Key_tili", 3), ("Key_tilitimer1", 60), ("lastTime", Ago(100)));
        Assert.Equal("4/15", Text("Canvas/TopBar/Stamina"));
        Assert.Matches("^02:(20|19)$", Text("Canvas/TopBar/Countdown"));
    }

    [Fact]
    public void ShopTakes40GemsFor10StaminaAndVideosGive15GemsOr10Stamina()
    {
        // 39 gems is one short of the 40 the stamina pack costs, so nothing changes and stamina
        // stays at the first-start 15.
        Restart(("Key_zuanshi", 39));
        Run("click ShopingControl Pay50DiamondTili");
        Assert.Equal("Not enough gems", Text("Canvas/Message"));
        Assert.Equal((39, 15), (PlayerPrefs.GetInt("Key_zuanshi"), PlayerPrefs.GetInt("Key_tili")));
        Restart(("Key_zuanshi", 40));
        // 40 gems buys it exactly: 40 becomes 0 gems and 15 becomes 25 stamina.
        Run("click ShopingControl Pay50DiamondTili");
        Assert.Equal("You got 10 stamina", Text("Canvas/Message"));
        Assert.Equal((0, 25), (PlayerPrefs.GetInt("Key_zuanshi"), PlayerPrefs.GetInt("Key_tili")));
        // The rewarded-video stub reports each video as watched at once; afterwards gems go from 0
        // to 15 and stamina from 25 to 35.
        Run("click ShopingControl SeeMoviesgetDiamond", "click ShopingControl SeeMoviesgetCpphysh", "frames 1");
        Assert.Equal("15", Text("Canvas/TopBar/Gems"));
        Assert.Equal("35/15", Text("Canvas/TopBar/Stamina"));
    }

    [Fact]
    public void EachPaidPackGrantsItsOwnAmount()
    {
        Run("frames 2");
        // The static flag makes the store stub pay; the finally clears it so later tests see
        // unpaid purchases again.
        Store.TestPays = true;
        try
        {
            // Amounts add up from 0 gems and 15 stamina: +600, +1800, +3000 gems, then +10 and
            // +160 stamina.
            foreach (var (buy, gems, stamina) in new[] { ("PayTheDiamond50", 600, 15), ("PayTheDiamond100", 2400, 15),
                ("PayTheDiamond500", 5400, 15), ("PayThestrength20", 5400, 25), ("PayThestrength100", 5400, 185) })
            {
                Run("click ShopingControl " + buy);
                Assert.Equal((gems, stamina), (PlayerPrefs.GetInt("Key_zuanshi"), PlayerPrefs.GetInt("Key_tili")));
            }
            // The unlimited pack lifts stamina to at least 10000, replaces the count with the
            // Unlimited label and sets Key_NoAD to 1.
            Run("click ShopingControl Limitlessstrength", "frames 1");
            Assert.True(PlayerPrefs.GetInt("Key_tili") >= 10000);
            Assert.Equal("Unlimited", Text("Canvas/TopBar/Unlimited"));
            Assert.Null(Text("Canvas/TopBar/Stamina"));
            Assert.Equal(1, PlayerPrefs.GetInt("Key_NoAD"));
        }
        finally { Store.TestPays = false; }
    }

    [Fact]
    public void RankingsComeInOrderWithTheAskersOwnPlaceLast()
    {
        Run("frames 2");
        var http = GetandPostHttps._instance;
        // Song 1 asked for by u1003: Chen, Alice and Dana fill keys 1 to 3, and the asker's own
        // line (Chen, place 1) is key 4.
        http.GetImplementationNotes("u1003", "1", "0", "100", "0");
        Host.Frames(2);
        Assert.Equal(new[] { "Chen", "Alice", "Dana", "Chen" }, Enumerable.Range(1, 4).Select(k => GetandPostHttps.RankName[k]));
        Assert.Equal(new[] { "1", "2", "3", "1" }, Enumerable.Range(1, 4).Select(k => GetandPostHttps.RankRank[k]));
        Assert.Equal(new[] { "8300", "7400", "6500", "8300" }, Enumerable.Range(1, 4).Select(k => GetandPostHttps.RankPoint[k]));
        Assert.Equal("u1004", GetandPostHttps.RankID[3]);
        // The server sends the avatar with ':', which Ask stores as '+'.
        Assert.Equal("http+//www.studio.example/avatar.png", GetandPostHttps.RankAvatar[2]);
        // Start 1 with count 2 gives places 2 and 3, then the asker u1005 at place 5, so keys 1 to
        // 3 only.
        http.GetAllImplementationNotes("u1005", "1", "2", "0");
        Host.Frames(2);
        Assert.Equal(new[] { "2 Chen 15400", "3 Bruno 14700", "5 Emil 4300" },
            Enumerable.Range(1, 3).Select(k => GetandPostHttps.AllRankRank[k] + " " + GetandPostHttps.AllRankName[k] + " " + GetandPostHttps.AllRankPoint[k]));
        Assert.Equal(3, GetandPostHttps.AllRankRank.Count);
        PlayerPrefs.SetInt("Key_TheMusicID", 2);
        // Song 2 has one ranked player; the guest, unranked, comes last with rank 0.
        http.GetMusicRank();
        Host.Frames(2);
        Assert.Equal(new[] { "1 u1002", "0 GUEST_USER_ID" }, GetandPostHttps.RankRank.Keys.Select(k => GetandPostHttps.RankRank[k] + " " + GetandPostHttps.RankID[k]));
        // A failing server gives a WWW error, and Ask clears the dictionaries before checking it,
        // so the old entries are gone.
        Host.RegisterServer("ranking.example", (url, post) => throw new IOException("down"));
        http.GetMusicRank();
        Host.Frames(2);
        Assert.Empty(GetandPostHttps.RankName);
    }

    [Fact]
    public void PromotionListParsesAndroidAndIosGamesWithTheirIcons()
    {
        Run("frames 5");
        var m = MoreGameControl._instance;
        Assert.True(m.GetIsLoaded);
        // Android entries are 101 to 103 and iOS entries 201 and 202; each info array holds the
        // platform, package, title and icon file.
        Assert.Equal(new[] { 101, 102, 103 }, m.MoreGame_AndroidID);
        Assert.Equal(new[] { 201, 202 }, m.MoreGame_IosID);
        Assert.Equal("com.example.tilerun", m.DIC_AppPackageName[102]);
        Assert.Equal("Sky Hop", m.Dic_AppTitle[103]);
        Assert.Equal(new[] { "IOS", "com.example.tilerun.ios", "Tile Run", "tilerun.png" }, m.DIC_AppInfo[202]);
        Assert.Equal("Android", m.DIC_AppInfo[101][0]);
        Assert.Equal(5, m.Dic_App_Image.Count);
        Assert.Equal(64, m.Dic_App_Image[201].width);
        // The icons' server down: the list without icons, no error page kept as one.
        Host.RegisterServer("www.studio.example", (url, post) => throw new IOException("down"));
        Restart();
        Run("frames 5");
        Assert.Equal("Sky Hop", MoreGameControl._instance.Dic_AppTitle[103]);
        Assert.Empty(MoreGameControl._instance.Dic_App_Image);
        // With the list server down nothing loads, and opening the panel shows no game entries.
        Host.RegisterServer("gifts.example", (url, post) => throw new IOException("down"));
        Restart();
        Run("frames 5", "click MoreGames SetActive true", "frames 5");
        Assert.False(MoreGameControl._instance.GetIsLoaded);
        Assert.Null(GameObject.Find("Canvas/MoreGames/Game1"));
    }

    [Fact]
    public void CarouselStopsAtTheFirstAndLastSongAndCrossesChapters()
    {
        // A rightward drag on the first song does not move: IsLeft is off and the id stays 0.
        Run("frames 2", "drag 200 300 800 300", "frames 10");
        Assert.False(ImageControl.IsLeft);
        Assert.Equal(0, PlayerPrefs.GetInt("Key_TheMusicID"));
        Assert.Equal("Twinkle Twinkle Little Star", Text("Canvas/SongName"));
        Restart(("Key_TheMusicImages", 4));
        // Starting from Key_TheMusicImages 4, one leftward drag reaches song 5 in chapter 1, and a
        // rightward drag goes back to London Bridge.
        Run("frames 10", "drag 800 300 200 300", "frames 10");
        Assert.Equal((5, 1), (PlayerPrefs.GetInt("Key_TheMusicID"), PlayerPrefs.GetInt("Key_Inwhichchapter")));
        Assert.Equal("Ode to Joy", Text("Canvas/SongName"));
        Run("drag 200 300 800 300", "frames 10");
        Assert.Equal("London Bridge", Text("Canvas/SongName"));
        Restart(("Key_Inwhichchapterxxx", 5));
        // Four leftward drags from there reach New World Symphony, where IsRight goes off and a
        // fifth drag keeps id 29.
        Run("frames 30", "drag 800 300 200 300", "drag 800 300 200 300", "drag 800 300 200 300", "drag 800 300 200 300", "frames 10");
        Assert.Equal("New World Symphony", Text("Canvas/SongName"));
        Assert.False(ImageControl.IsRight);
        Run("drag 800 300 200 300", "frames 10");
        Assert.Equal(29, PlayerPrefs.GetInt("Key_TheMusicID"));
        Assert.Equal("New World Symphony", Text("Canvas/SongName"));
    }
}
