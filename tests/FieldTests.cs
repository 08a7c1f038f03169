// The versus field, the limited offer, review, sharing, ads, languages, the balance calculator and
// the library calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CreativeSpore.RpgMapEditor;
using Example;
using UnityEngine;
using Xunit;
using static DamageCalcMaster;

/// <summary>
/// Each fact drives the game through Run commands and Text reads; several also check the printed
/// output in Out, written files or library classes directly.
/// </summary>
public class FieldTests : GameTest
{
    /// <summary>
    /// Counts non-overlapping occurrences from the pieces Split gives: "a, b, c" split by ", "
    /// gives 3 pieces, so 2.
    /// </summary>
    static int Count(string text, string part) => text.Split(part).Length - 1;

    [Fact]
    public void Versus_OpensOnItsMapLoadsTheFieldAndComesBack()
    {
        Enter("Map0");
        // On Map0 versus is still closed: the header button is not interactable and no ranking
        // text is shown.
        Assert.False(Header.s_header.taisenButton.interactable);
        Assert.Null(Text("rankingButton/Text"));

        string map = "Map" + Scenes.TaisenOpenMap;
        // Reaching map Scenes.TaisenOpenMap opens versus in saved data and shows the tutorial with
        // tip7.
        Run("scene " + map);
        Assert.Equal(1, Data.isTaisenEnableBoolInt);
        Assert.True(Header.s_header.taisenButton.interactable);
        Assert.Equal("Ranking", Text("rankingButton/Text"));
        Assert.NotNull(Text("TutorialPrefab(Clone)/childPanel/tip7"));

        // setBossNumber picks the player's own boss; with 2, its name comes from row 2 of the
        // enemy table and its image reads "[2]".
        Data.setBossNumber = 2;
        // The tutorial is closed first; versus then hides the stage and hp texts and switches to
        // Scenes.TaisenBgm.
        Run("press TutorialPanel SelfDestroy", "press Header PressTaisenButton");
        Assert.Equal(CC.enemyMasterTable.All[2].NameList_Boss[1], Text("Taisen/MyBoss/bossNameText"));
        Assert.Equal("[2]", Text("Taisen/MyBoss/bossImage"));
        for (int i = 0; i < 3; i++) Assert.NotNull(Text("Taisen/Player" + i + "/playerImage"));
        Assert.Equal(Scenes.TaisenBgm, SoundManager.Instance.nowBGMNumber);
        Assert.True(TaisenPanel.isTaisenNow);
        Assert.Equal("Back", Text("TaisenPanel/backButton/Text"));
        Assert.Null(Text("stageText"));
        Assert.Null(Text("hpBG/hpText"));

        // After 0.6 s, backing out returns to the map versus was opened from, at stage 1, with
        // music number 0 and no tutorial left.
        Run("press TaisenPanel PressBackButton", "wait 0.6");
        Assert.False(TaisenPanel.isTaisenNow);
        Assert.Null(Text("TaisenPanel/backButton/Text"));
        Assert.Equal(CC.enemyMasterTable.All[Scenes.TaisenOpenMap].NameList_Map[1], Text("mapNameText"));
        Assert.StartsWith("1/", Text("stageText"));
        Assert.Equal(0, SoundManager.Instance.nowBGMNumber);
        Assert.Empty(Commands.Components(typeof(TutorialPanel), true));
    }

    [Fact]
    public void TheLimitedOffer_CountsDownAndClosesAfter24Hours()
    {
        Enter("Map0");
        Assert.InRange(Data.firstLoginTime, DateTime.Now.AddMinutes(-1), DateTime.Now);
        // Backdating the first login to 24 hours less 3 s leaves the offer about 3 s, and the
        // restart makes the game read it.
        Data.firstLoginTime = DateTime.Now.AddDays(-1).AddSeconds(3);
        Data.isTaisenEnableBoolInt = 1;
        Restart("Map0");
        Run("press Header PressTaisenButton", "press FooterPanel PressMenuButton 5");
        // The time left shows as unpadded hours, minutes and seconds, so "0:0:3" or less.
        Assert.Matches("^0:0:[0-3]$", Text("limitKakinContent/limitTimeText"));

        // The deadline is a clock time, so the test sleeps for real past it; the 0.1 s wait then
        // lets the countdown close the offer and set isLimitedKakinBoolInt.
        Thread.Sleep(3500);
        Run("wait 0.1");
        Assert.Null(Text("limitKakinContent/limitTimeText"));
        Assert.Equal(1, Data.isLimitedKakinBoolInt);

        // Started again, now in the Taisen scene, the offer stays closed from the saved flag.
        Restart("Taisen");
        Run("press FooterPanel PressMenuButton 5");
        Assert.Null(Text("limitKakinContent/limitTimeText"));
    }

    [Fact]
    public void TheReviewRequest_ShowsOnJapaneseStartsUntilAnswered()
    {
        Enter("Map0");
        Assert.Empty(Commands.Components(typeof(ReviewPanel), true));

        // LANG is set for the whole process, so each restart below starts in Japanese; before this
        // no review panel appears.
        Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
        Restart("Map0");
        Assert.NotNull(Text("ReviewPanel(Clone)/messageText"));
        // Closing does not answer the request: reviewBoolInt stays 0 and the panel returns on the
        // next start.
        Run("press ReviewPanel PressCloseButton");
        Assert.Null(Text("ReviewPanel(Clone)/messageText"));
        Assert.Equal(0, Data.reviewBoolInt);

        Restart("Map0");
        // The review button opens a web address and sets reviewBoolInt to 1, after which a start
        // shows no panel.
        Run("press ReviewPanel PressReviewButton");
        Assert.Matches("OpenURL: https?://", Out);
        Assert.Null(Text("ReviewPanel(Clone)/messageText"));
        Assert.Equal(1, Data.reviewBoolInt);

        Restart("Map0");
        Assert.Empty(Commands.Components(typeof(ReviewPanel), true));
    }

    [Fact]
    public void Sharing_TakesAScreenshotAndSharesItWithTheTapCount()
    {
        Enter("Map0");
        Data.totalTapCount = 500;
        Restart("Map0");
        // 500 saved taps plus these 3 make the 503 expected in the shared text.
        Tap(3);
        string image = Application.persistentDataPath + "/image.png";
        // The screenshot is written at once, but the Share line is printed only after a wait, here
        // 1.1 s.
        Run("press SocialCI _share");
        Assert.True(File.Exists(image));
        Assert.DoesNotContain("Share:", Out);
        Run("wait 1.1");
        string line = Out.Split('\n').Single(l => l.StartsWith("Share:"));
        Assert.Contains(" 503回", line);
        Assert.Contains(" url=http", line);
        Assert.EndsWith("image=" + image + " (exists)", line.TrimEnd());
    }

    [Fact]
    public void Ads_TheBannerAndTheFirstInterstitialAreRequestedOnceAtStart()
    {
        Enter("Map0");
        // Two scenes still leave a single AdmobManager, so the banner and the first interstitial
        // are each loaded once and nothing is shown.
        Run("scene Map1", "wait 0.1");
        Assert.Single(Commands.Components(typeof(AdmobManager), true));
        Assert.Equal(1, Count(Out, "Ad: interstitial loaded (ca-app-pub-"));
        Assert.Equal(1, Count(Out, "Ad: banner loaded and shown (ca-app-pub-"));
        Assert.Equal(0, Count(Out, "interstitial shown"));
    }

    [Fact]
    public void Languages_PickTextsAndLocalizeNumberFromTheSystemLanguage()
    {
        string[] langs = { "ja_JP.UTF-8", "en_US.UTF-8", "zh_CN.UTF-8", "ko_KR.UTF-8" };
        string[] own = { "日本語", "English", "中文", "한국어" };
        for (int n = 0; n < langs.Length; n++)
        {
            // Engine and statics are reset for each language so LOCALIZE_NUMBER is picked afresh
            // from LANG: ja 0, en 1, zh 2, ko 3, matching n.
            EngineLoop.Reset();
            ResetStatics();
            Environment.SetEnvironmentVariable("LANG", langs[n]);
            Run("scene Map0");
            Assert.Equal(n, CommonCanvas.LOCALIZE_NUMBER);
            Assert.Equal(CC.enemyMasterTable.All[0].NameList_Map[n], Text("mapNameText"));
            // the host's labels hold Japanese and English only
            Assert.Equal(n == 0 ? "英雄" : "Hero", Text("tab0/button/Text"));

            // A LocalizeTextBox added at run time starts from the Japanese text in its Text; after
            // 0.04 s the label shows the current language's text.
            GameObject go = new GameObject("OwnLabel");
            UnityEngine.UI.Text text = go.AddComponent<UnityEngine.UI.Text>();
            text.text = own[0];
            LocalizeTextBox box = go.AddComponent<LocalizeTextBox>();
            box.englishText = own[1];
            box.chaiText = own[2];
            box.kanText = own[3];
            Run("wait 0.04");
            Assert.Equal(own[n], Text("OwnLabel"));
        }
    }

    [Fact]
    public void TheBalanceCalculator_WritesItsLogAndTexts()
    {
        // The calculator runs with saveDir/work as its current directory, and LogHero.txt is then
        // read from saveDir itself; finally restores the directory even if Run throws.
        string work = Path.Combine(saveDir, "work");
        Directory.CreateDirectory(work);
        string cwd = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(work);
        try
        {
            Run("scene Calc", "press TestCalc PressButton");
        }
        finally
        {
            Directory.SetCurrentDirectory(cwd);
        }
        TestCalc calc = One<TestCalc>();
        DamageSet hp = new DamageSet(calc.syokiRate, calc.syokiDamage);
        DamageSet gold = new DamageSet(calc.syokiGoldRare, calc.syokiGoldAmount);
        List<string> log = new List<string>();
        for (int i = 0; i < calc.maxStage; i++)
        {
            // Every tenth stage, i = 9, 19 and so on, does not grow, so the line logged for i = 9
            // repeats the one for i = 8.
            if (i % 10 != 9)
            {
                hp = CalcBairitu(hp, calc.upRate);
                gold = CalcBairitu(gold, calc.upGoldRate);
            }
            log.Add(string.Format("{0:f2}", hp.rate));
        }
        // Only the first maxStage lines of the log are compared, each a rate with two decimals.
        Assert.Equal(log, File.ReadAllLines(Path.Combine(saveDir, "LogHero.txt")).Take(log.Count));
        Assert.Equal(Tani(hp), Text("Calc/hpText"));
        Assert.Equal(Tani(gold), Text("Calc/goldText"));
        // The boss figure is the final hp through CalcBairitu with 3; the rate texts use the
        // current culture's ToString.
        Assert.Equal(Tani(CalcBairitu(hp, 3f)), Text("Calc/boss"));
        Assert.Equal(hp.rate.ToString(), Text("Calc/rateAmount"));
        Assert.Equal(gold.rate.ToString(), Text("Calc/rateAmount2"));
    }

    [Fact]
    public void Library_PasswordsAddressCheckAndWaterTiles()
    {
        string chars = "0123456789abcdefghijklmnopqrstuvwxyz";
        string password = PasswordGenerator.GeneratePassword(16);
        Assert.Equal(16, password.Length);
        Assert.NotEqual(password, PasswordGenerator.GeneratePassword(16));
        // 3600 characters over the 36 allowed average 100 each: all must appear, no other may, and
        // each count must lie between 50 and 150.
        string many = PasswordGenerator.GeneratePassword(3600);
        Assert.Equal(chars, new string(many.Distinct().OrderBy(c => c).ToArray()));
        Assert.All(chars, c => Assert.InRange(many.Count(x => x == c), 50, 150));

        GameObject go = new GameObject("Banner");
        go.SetActive(false);
        // CheckIP must leave the banner active exactly when the player's address is IPv4.
        IPCheck.CheckIP(go);
        Assert.Equal(IPAddress.Parse(Network.player.ipAddress).AddressFamily == AddressFamily.InterNetwork, go.activeSelf);

        // Only the animated tile with Id 3 counts as water; the default Id and the ground type do
        // not.
        Assert.False(new AutoTile { Type = eTileType.ANIMATED }.IsWaterTile());
        Assert.True(new AutoTile { Id = 3, Type = eTileType.ANIMATED }.IsWaterTile());
        Assert.False(new AutoTile { Id = 3, Type = eTileType.GROUND }.IsWaterTile());
    }

    [Fact]
    public void DamageTextPool_ReusesItsTextsAndTrimsTheIdleOnes()
    {
        Enter("Map2");
        DamageTextPool pool = CC.mainPanel.damageTextPool;
        // Only the DamageTextObjects parented to the main panel's pool count.
        Func<List<DamageTextObject>> texts = () => Commands.Components(typeof(DamageTextObject), false)
            .Where(c => c.transform.parent == pool.transform).Cast<DamageTextObject>().ToList();
        Tap();
        DamageTextObject first = texts().Single();
        // After 1 s the text is hidden, and the next tap shows that same object again.
        Run("wait 1");
        Assert.False(first.gameObject.activeSelf);
        Tap();
        Assert.Same(first, texts().Single());
        Assert.True(first.gameObject.activeSelf);

        Run("wait 1");
        // Twelve taps with no wait need twelve texts at once; 2.1 s later the pool is back to
        // prepareCount.
        Tap(12);
        Assert.Equal(12, texts().Count);
        Assert.All(texts(), t => Assert.True(t.gameObject.activeSelf));
        Run("wait 2.1");
        Assert.Equal(pool.prepareCount, texts().Count);
    }

    [Fact]
    public void SoundManager_KeepsOneCopyFixedPoolsAndVolumes()
    {
        Run("scene Title", "scene Map0");
        SoundManager sound = One<SoundManager>();
        AudioSource[] sources = sound.GetComponents<AudioSource>();
        // One music source, eight effect sources, six more and two for PlayOtherSE; the six are
        // not checked here.
        Assert.Equal(1 + 8 + 6 + 2, sources.Length);
        AudioSource bgm = sources[0];
        AudioSource[] se = sources.Skip(1).Take(8).ToArray();
        AudioSource[] other = sources.Skip(15).ToArray();

        sound.StopSE();
        // Nine plays over eight sources leave all eight playing, as three PlayOtherSE calls do
        // over two; the clip's length plus 0.1 s stops the eight.
        for (int i = 0; i < 9; i++) sound.PlaySE(1);
        Assert.All(se, s => Assert.True(s.isPlaying));
        sound.PlayOtherSE(0);
        sound.PlayOtherSE(0);
        sound.PlayOtherSE(0);
        Assert.All(other, s => Assert.True(s.isPlaying));
        Wait(sound.SE[1].length + 0.1f);
        Assert.All(se, s => Assert.False(s.isPlaying));

        // SetVolume takes music then effects on a 0 to 10 scale: 0 mutes, 7 reads as 0.7 and 4 as
        // 0.4.
        sound.SetVolume(0, 7);
        Assert.True(bgm.mute);
        Assert.All(sources.Skip(1), s => Assert.True(!s.mute && Math.Abs(s.volume - 0.7f) < 1e-4));
        sound.SetVolume(4, 0);
        Assert.True(!bgm.mute && Math.Abs(bgm.volume - 0.4f) < 1e-4);
        Assert.All(sources.Skip(1), s => Assert.True(s.mute));

        sound.PlayBGM(1);
        // An out-of-range number such as BGM.Length leaves nowBGMNumber and the clip at 1; after
        // StopBGM, PlayBGM(1) plays it again.
        sound.PlayBGM(sound.BGM.Length);
        Assert.Equal(1, sound.nowBGMNumber);
        Assert.Same(sound.BGM[1], bgm.clip);
        sound.StopBGM();
        Assert.False(bgm.isPlaying);
        sound.PlayBGM(1);
        Assert.True(bgm.isPlaying);
    }
}
