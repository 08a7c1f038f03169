// The title, the battle screen, bosses, companions and the hero's level up, each driven through
// the host's typed commands.
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using static DamageCalcMaster;

/// <summary>
/// Each fact sets up saved data through Data and restarts the scene wherever a change is only read
/// at start. It drives play with Tap, Wait and Run command strings. It then compares the texts
/// found by path through Text with values recomputed from the master tables by the DamageCalcMaster
/// helpers. A null from Text is used throughout as "not shown".
/// </summary>
public class BattleTests : GameTest
{
    /// <summary>
    /// Row n of the enemy master table; the tests pair it with scene "Map" + n, so row 2 holds what
    /// Map2 shows.
    /// </summary>
    static EnemyMaster Map(int n) => CC.enemyMasterTable.All[n];

    /// <summary>
    /// Applies CalcBairitu times times at one rate, so times 0 gives d back unchanged; Grown(hp,
    /// HpUpRate, 8) is the first enemy's hp after eight stage rises.
    /// </summary>
    static DamageSet Grown(DamageSet d, float rate, int times)
    {
        for (int i = 0; i < times; i++) d = CalcBairitu(d, rate);
        return d;
    }

    /// <summary>
    /// done is checked before each tap, so nothing is tapped if it already holds; the 500-tap cap
    /// stops a condition that never comes from looping forever, and the assert then fails the test.
    /// </summary>
    void TapUntil(System.Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++) Tap();
        Assert.True(done());
    }

    [Fact]
    public void Title_PlaysItsMusicAtTheSavedVolumes()
    {
        Run("scene Title");
        // The volumes are written after a first Title run and saved, and the restart makes the
        // sound manager start from the saved values.
        Data.bgmVolume = 3;
        Data.seVolume = 0;
        Data.Save();
        Restart("Title");

        SoundManager sound = One<SoundManager>();
        AudioSource[] sources = sound.GetComponents<AudioSource>();
        Assert.Same(sound.BGM[SoundManager.BGMList.Title_BGM], sources[0].clip);
        Assert.True(sources[0].isPlaying && sources[0].loop && !sources[0].mute);
        // The first source carries the music: a saved bgmVolume of 3 reads as 0.3, checked to four
        // decimals, and seVolume 0 mutes every other source.
        Assert.Equal(0.3f, sources[0].volume, 4);
        Assert.All(sources.Skip(1), s => Assert.True(s.mute));
        // "\\n" in C# is a backslash followed by n, so the title text must hold those two
        // characters, not a line break.
        Assert.Contains("\\n", Text("Title/TitleText"));
    }

    [Fact]
    public void EnteringAMap_ShowsItsNameStageAndFullHp()
    {
        Enter("Map2");
        EnemyMaster map = Map(2);
        // Index 1 of NameList_Map is the entry picked when LOCALIZE_NUMBER is 1, as it is for
        // en_US in FieldTests.
        Assert.Equal(map.NameList_Map[1], Text("mapNameText"));
        Assert.Equal("1/" + map.MaxStage, Text("stageText"));
        // A fresh map starts at stage 1 with its first enemy at the unscaled HpRate and HpAmount,
        // and the hp bar's x scale of 1 stands for full hp.
        Assert.Equal(Tani(new DamageSet(map.HpRate, map.HpAmount)), Text("hpBG/hpText"));
        Assert.Equal(1f, Header.s_header.hpBar.transform.localScale.x);
        Assert.Equal("[" + map.MapImageNumber + "]", Text("MainPanel/mapImage"));
        Assert.Equal(2, Data.nowMapNumber);

        Run("scene Map14");
        Assert.Equal(Map(14).NameList_Map[1], Text("mapNameText"));
        // Map 14 shows no number for its last stage; the pattern takes "1/???" with or without one
        // space after the slash.
        Assert.Matches(@"^1/ ?\?\?\?$", Text("stageText"));
        Assert.Equal(14, Data.nowMapNumber);
    }

    [Fact]
    public void Tapping_TakesTheHerosDamageAndPaysFiveCrystals()
    {
        Enter("Map0");
        DamageSet hp = new DamageSet(Map(0).HpRate, Map(0).HpAmount);
        DamageSet damage = CC.characters.CalcHeroDamage();
        Tap();
        Assert.Equal(Tani(CalcMainasu(hp, damage)), Text("hpBG/hpText"));
        Assert.Equal(Tani(damage), Text("damageTextPool/DamageText(Clone)"));

        // With the first tap this makes crystalGetCount taps in all and still no crystal; only the
        // next one pays. With a crystalGetCount of 500, tap 501 pays 5.
        Tap(Data.crystalGetCount - 1);
        Assert.Equal(0, Data.crystal);
        Tap();
        Assert.Equal(5, Data.crystal);
        Assert.Equal("5", Text("FooterPanel/crystalText"));
        Assert.True(Shown("ItemGetEffect(Clone)/itemText: Crystal x5"));
        // A payout puts tapCount back to 0 and sets a new crystalGetCount, expected within 300 to
        // 1999.
        Assert.Equal(0, Data.tapCount);
        Assert.InRange(Data.crystalGetCount, 300, 1999);
    }

    [Fact]
    public void AKill_PaysTheEnemysGoldAndBringsAStrongerOne()
    {
        Enter("Map0");
        EnemyMaster map = Map(0);
        DamageSet gold = Data.goldSet;
        DamageSet enemyGold = new DamageSet(map.GoldRate, map.GoldAmount);
        // stageNumberList[0] is map 0's cleared count: the first kill takes it from 0 to 1, and
        // the stage text shows one more than it.
        TapUntil(() => Data.stageNumberList[0] == 1);
        Assert.Equal(Tani(CalcPlus(gold, enemyGold)), Text("Header/goldText"));
        Assert.Equal("+" + Tani(enemyGold), Text("goldTextPool/DamageText(Clone)"));
        Assert.Equal(1, Data.zakoGekihaCount);

        // The next enemy comes after a short wait, here 0.6 s, at stage 2 with its hp grown once
        // by HpUpRate.
        Run("wait 0.6");
        Assert.Equal("2/" + map.MaxStage, Text("stageText"));
        Assert.Equal(Tani(CalcBairitu(new DamageSet(map.HpRate, map.HpAmount), map.HpUpRate)), Text("hpBG/hpText"));
    }

    [Fact]
    public void TheTenthStageBoss_RunsOutOfTimeComesBackAndPaysAFragment()
    {
        Enter("Map0");
        // A count of 8 and a restart put map 0 at stage 9, so the one kill that TapUntil waits for
        // brings stage 10, the boss stage.
        Data.stageNumberList[0] = 8;
        Restart("Map0");
        EnemyMaster map = Map(0);
        // 8 stages grown, then the boss's multiplier
        DamageSet bossHp = CalcBairitu(Grown(new DamageSet(map.HpRate, map.HpAmount), map.HpUpRate, 8), map.BossRate);
        DamageSet bossGold = CalcBairitu(Grown(new DamageSet(map.GoldRate, map.GoldAmount), map.GoldUpRate, 8), map.BossRate);
        TapUntil(() => Data.stageNumberList[0] == 9);
        Run("wait 0.6");
        Assert.Equal("10/" + map.MaxStage, Text("stageText"));
        Assert.Equal(map.NameList_Boss[1], Text("bossNameText"));
        Assert.Equal(Tani(bossHp), Text("hpBG/hpText"));
        Assert.NotNull(Text("bossLoseButton/Text"));

        // 10.5 s outlasts the boss timer, which reads between 9 and 10 after the 0.6 s start wait
        // below; losing takes the map back to stage 9 with the boss button and no timer.
        Run("wait 10.5");
        Assert.False(MainPanel.isBossBattle);
        Run("wait 0.6");
        Assert.Equal("9/" + map.MaxStage, Text("stageText"));
        Assert.Equal("Fight the boss", Text("bossBattleButton/Text"));
        Assert.Null(Text("timeText"));

        // The button brings the boss back at the same hp with a fresh timer.
        Run("press MainPanel PressBossBattleButton", "wait 0.6");
        Assert.Equal("10/" + map.MaxStage, Text("stageText"));
        Assert.Equal(Tani(bossHp), Text("hpBG/hpText"));
        Assert.InRange(float.Parse(Text("timeText"), System.Globalization.CultureInfo.InvariantCulture), 9f, 10f);
        // gold is read once the boss is back, so the expected sum covers only the boss's payment.
        DamageSet gold = Data.goldSet;
        TapUntil(() => !MainPanel.isBossBattle);
        Assert.Equal(1, Data.bossGekihaCount);
        Assert.Equal(Tani(CalcPlus(gold, bossGold)), Text("Header/goldText"));
        // Beating the tenth-stage boss on map 0 gives one fragment, and 0.6 s later the map moves
        // on to stage 11.
        Assert.Equal(1, Data.bossKakeraList[0].kakera);
        Assert.True(Shown("BossKakeraEffect(Clone)/kakeraText: Boss fragment get!"));
        Run("wait 0.6");
        Assert.Equal("11/" + map.MaxStage, Text("stageText"));
    }

    [Fact]
    public void AnAreaBoss_HealsFromItsElementTimesOutWithAnAdEndsWhenLeftAndIsBeaten()
    {
        Enter("Map0");
        int row = Scenes.AreaBossRow(0);
        BossMaster boss = CC.bossMasterTable.All[row];
        var friends = CC.friendMasterTable.All;
        // The first companion whose ZokuseiNumber is marked 1 in the boss's ZokuseiList; First
        // throws if there is none, which fails the test.
        int healer = Enumerable.Range(0, friends.Count).First(i => boss.ZokuseiList[friends[i].ZokuseiNumber] == 1);
        // a strong hero and a stronger companion whose element heals this boss
        Data.heroLevel = 120;
        Data.friendDataList[healer].friendLevel = 130;
        // Versus must be enabled for the Header PressTaisenButton press later in this test.
        Data.isTaisenEnableBoolInt = 1;
        Restart("Map0");

        Run("press BossObject PressBossObject");
        Assert.Equal(boss.NameList[1], Text("BossPanel/panel/bossNameText"));
        Assert.Equal(boss.LimitTime.ToString(), Text("panel/limitTimeText"));
        Assert.Equal(Tani(boss.damageSet), Text("BossPanel/panel/hpText"));
        // Challenging shows the DANGER panel and the area boss label and switches to
        // Scenes.AreaBossBgm; the fight's own texts appear after the 1.8 s wait.
        Run("press BossPanel PressChallengeButton");
        Assert.Equal("DANGER!", Text("DangerPanel(Clone)"));
        Assert.Equal("Area boss battle", Text("areaBossTextBG"));
        Assert.Equal(Scenes.AreaBossBgm, SoundManager.Instance.nowBGMNumber);
        Run("wait 1.8");
        Assert.Equal(boss.NameList[1], Text("stageBG/bossNameText"));
        Assert.Equal(Tani(boss.damageSet), Text("hpBG/hpText"));

        Tap();
        // One tap lowers the boss hp by the hero's damage, and after the companion's Speed plus
        // 0.1 s the hp reads full again.
        Assert.Equal(Tani(CalcMainasu(boss.damageSet, CC.characters.CalcHeroDamage())), Text("hpBG/hpText"));
        Wait(friends[healer].Speed + 0.1f);
        Assert.Equal(Tani(boss.damageSet), Text("hpBG/hpText"));

        // Out is checked before the timeout, so the interstitial line afterwards can only come
        // from this fight's end.
        Assert.DoesNotContain("interstitial shown", Out);
        Wait(boss.LimitTime);
        Assert.False(MainPanel.isAreaBossBattle);
        Assert.Contains("Ad: interstitial shown", Out);
        // The output ends with a load line, so a new interstitial is requested after the shown
        // one; koukokuAmount counts the one shown.
        Assert.EndsWith("Ad: interstitial loaded (ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID)", Out.TrimEnd());
        Assert.Equal(1, Data.koukokuAmount);
        Assert.Equal(0, SoundManager.Instance.nowBGMNumber);
        Assert.Null(Text("areaBossTextBG"));

        // leaving the fight through versus ends it: back on the map, a kill pays only its gold
        Run("wait 0.6", "press BossObject PressBossObject", "press BossPanel PressChallengeButton", "wait 1.8");
        // Opening versus and backing out during the fight ends it, so the next kill is an ordinary
        // map kill with no win panel, fragment or win count.
        Run("press Header PressTaisenButton", "press TaisenPanel PressBackButton", "wait 0.6");
        Assert.False(MainPanel.isAreaBossBattle);
        Assert.Null(Text("areaBossTextBG"));
        Tap();
        Run("wait 0.6");
        Assert.Null(Text("bossWinPanel/bossWinNameText"));
        Assert.Equal(0, Data.areaBossKakeraList[row].kakera);
        Assert.Equal(0, Data.bossWinList[boss.BossNumber]);

        Run("press BossObject PressBossObject", "press BossPanel PressChallengeButton", "wait 1.8");
        // gold is read after the third challenge has started, so the expected total adds only
        // boss.goldSet.
        DamageSet gold = Data.goldSet;
        TapUntil(() => !MainPanel.isAreaBossBattle);
        Assert.Equal(boss.NameList[1], Text("bossWinPanel/bossWinNameText"));
        Assert.StartsWith("Clear time ", Text("bossWinTimeText"));
        Assert.Equal(1, Data.areaBossKakeraList[row].kakera);
        Assert.Equal(1, Data.bossWinList[boss.BossNumber]);
        Assert.Equal(1, Data.areaBossGekihaCount);
        Assert.Equal(Tani(CalcPlus(gold, boss.goldSet)), Text("Header/goldText"));
        Run("wait 0.1");
        // 0.1 s after the win the map's BossObject is gone.
        Assert.Null(Text("Map0/BossObject"));
    }

    [Fact]
    public void ACompanion_HitsEverySpeedSecondsUnlessOffOrInVersus()
    {
        Enter("Map0");
        // Level 1 puts companion 0 in play, and the restart makes the game read it.
        Data.friendDataList[0].friendLevel = 1;
        Data.isTaisenEnableBoolInt = 1;
        Restart("Map0");
        // taps (and the companion's timer) start 0.5 s after the scene, 0.1 s before now
        float speed = CC.friendMasterTable.All[0].Speed;
        DamageSet hp = new DamageSet(Map(0).HpRate, Map(0).HpAmount);
        DamageSet hit = CC.characters.CalcFriendDamage(0);
        // With a Speed of 2, the companion's timer reads 1.1 s after this wait, with no hit yet.
        // After the next wait it reads 2.3 s, one hit, and after the third 4.3 s, two hits.
        Wait(speed * 0.5f);
        Assert.Equal(Tani(hp), Text("hpBG/hpText"));
        Wait(speed * 0.6f);
        Assert.Equal(Tani(hp = CalcMainasu(hp, hit)), Text("hpBG/hpText"));
        Wait(speed);
        Assert.Equal(Tani(hp = CalcMainasu(hp, hit)), Text("hpBG/hpText"));
        Assert.Equal(Tani(hit), Text("Friend0/damageTextObject/damageText"));

        // Menu 1 holds the companion switch; isEnableBoolInt is asserted as 1 together with the
        // image hidden and no hits for three periods.
        Run("press FooterPanel PressMenuButton 1", "press FriendContent PressOnOffButton");
        Assert.Equal(1, Data.friendDataList[0].isEnableBoolInt);
        Assert.Null(Text("friendBG/Friend0/friendImage"));
        Wait(speed * 3);
        Assert.Equal(Tani(hp), Text("hpBG/hpText"));

        // Switched back on, the companion still does not hit while versus is open; the stage hp
        // text is hidden then, so hpText is read from the header directly.
        Run("press FriendContent PressOnOffButton", "press Header PressTaisenButton");
        Assert.True(TaisenPanel.isTaisenNow);
        Wait(speed * 3);
        Assert.Equal(Tani(hp), Header.s_header.hpText.text);
    }

    [Fact]
    public void HeroLevelUp_TakesOneTenOrAllAffordableLevelsAndNoMore()
    {
        Enter("Map0");
        // Gold is set in saved data and the scene restarted; the first press with the default step
        // takes one level.
        Data.goldSet = new DamageSet(6, 1);
        Restart("Map0");
        Run("press FooterPanel PressMenuButton 0");
        LevelUp(1, "Lv.2");

        Run("press FooterMenu0 PressOpenSelectLevelButton");
        // LevelSteps[1] is the x10 choice, and choosing it closes the selection panel and relabels
        // the button.
        Assert.Equal("x10", Text("SelectLevelPanel/level" + Example.Canvas.LevelSteps[1] + "/Text"));
        Run("press FooterMenu0 PressSelectLevelButton " + Example.Canvas.LevelSteps[1]);
        Assert.Equal("Lv x10", Text("selectLevelButtonText"));
        Assert.Null(Text("SelectLevelPanel/level" + Example.Canvas.LevelSteps[1] + "/Text"));
        LevelUp(10, "Lv.12");

        // For the MAX choice, LevelSteps[3], levelCount is every level the gold covers, more than
        // 10 here; afterwards none is affordable and the label falls back to x1.
        Run("press FooterMenu0 PressOpenSelectLevelButton", "press FooterMenu0 PressSelectLevelButton " + Example.Canvas.LevelSteps[3]);
        Assert.Equal("Lv xMAX", Text("selectLevelButtonText"));
        int all = CC.characters.heroLevelUpContent.levelCount;
        Assert.True(all > 10);
        LevelUp(all, "Lv." + (12 + all));
        Assert.False(CC.characters.heroLevelUpContent.isEnableLevelUp);
        Assert.Equal("LEVEL UP x1", Text("heroContent/upLevelText"));
        // too little gold for one more: the button is disabled and the press changes nothing
        string gold = Text("Header/goldText");
        // Commands.Run returns the command's output, so pressing the disabled button gives that
        // line and leaves level and gold unchanged.
        Assert.Equal("press: levelUpButton is disabled\n", Commands.Run("press HeroContent PressLevelUpButton"));
        Assert.Equal("Lv." + (12 + all), Text("heroContent/levelText"));
        Assert.Equal(gold, Text("Header/goldText"));

        // a restart replays the levels to the same damage
        string damage = Text("heroContent/damageText");
        Restart("Map0");
        Run("press FooterPanel PressMenuButton 0");
        Assert.Equal(damage, Text("heroContent/damageText"));
    }

    /// <summary>
    /// Checks the pending count, the label and the shown cost. It then reckons the expected gold
    /// from Data.goldSet before the press, since the press spends it, and afterwards level, gold
    /// and hero damage must all match.
    /// </summary>
    void LevelUp(int levels, string level)
    {
        LevelUpContent content = CC.characters.heroLevelUpContent;
        Assert.Equal(levels, content.levelCount);
        Assert.Equal("LEVEL UP x" + levels, Text("heroContent/upLevelText"));
        Assert.Equal(Tani(content.totalNeedGold), Text("heroContent/needGoldText"));
        DamageSet gold = CalcMainasu(Data.goldSet, content.totalNeedGold);
        Run("press HeroContent PressLevelUpButton");
        Assert.Equal(level, Text("heroContent/levelText"));
        Assert.Equal(Tani(gold), Text("Header/goldText"));
        Assert.Equal(Tani(CC.characters.CalcHeroDamage()), Text("heroContent/damageText"));
    }
}
