// Skills, the footer's tabs, saving and the tensei.
using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using static DamageCalcMaster;

/// <summary>
/// Most tests edit Data and then call Restart, so the rebuilt scene reads the edited save. Expected
/// texts are derived from the master tables and the DamageCalcMaster helpers rather than fixed
/// numbers, so the tests keep passing when table values change.
/// </summary>
public class MenuTests : GameTest
{
    /// <summary>A cool-down shown as mm:ss, in seconds.</summary>
    int Seconds(string mmss) => int.Parse(mmss.Substring(0, 2)) * 60 + int.Parse(mmss.Substring(3));

    static DamageSet Dps(int friend)
    {
        float speed = CC.friendMasterTable.All[friend].Speed;
        // CalcBairitu multiplies by 1 + rate, so the rate -(1 - 1/speed) leaves damage / Speed;
        // with Speed 2 the rate is -0.5, and a hit of 100 gives 50.
        return CalcBairitu(CC.characters.CalcFriendDamage(friend), -(1f - 1f / speed));
    }

    [Fact]
    public void Skills_UnlockLevelUpAndCoolDownAcrossARestartAndAPause()
    {
        Enter("Map0");
        Skill skill = CC.skillMaster.skillList[0];
        // A hero level equal to unlockLevel lets skill 0 be unlocked, and DamageSet(4, 1) is 1 ×
        // 10^4 = 10,000 gold, enough for the presses below.
        Data.heroLevel = skill.unlockLevel;
        Data.goldSet = new DamageSet(4, 1);
        Restart("Map0");
        // The skill is read again after Restart so that later checks look at the object the
        // reloaded scene uses.
        skill = CC.skillMaster.skillList[0];
        Run("press FooterPanel PressMenuButton 0");
        Assert.Equal("Lv." + skill.unlockLevel + "UNLOCK", Text("skill0/UpLevelText"));

        // Power and cost are taken before the press, because the level-up changes both; the
        // expected gold is the current gold minus that cost.
        float power = skill.skillPower;
        DamageSet cost = skill.needGoldSet;
        DamageSet gold = CalcMainasu(Data.goldSet, cost);
        Run("press SkillContent PressLevelUpButton");
        Assert.Equal("Lv.1", Text("skill0/levelText"));
        Assert.Equal("LEVEL UP", Text("skill0/UpLevelText"));
        Assert.Equal(Tani(gold), Text("Header/goldText"));
        // Going from level 0 to 1 adds skillUpAmount once, and the next price is the old cost
        // times 1 + levelUpGoldRate.
        Assert.Equal((power + skill.skillUpAmount).ToString(), Text("skill0/koukaText"));
        Assert.Equal(Tani(CalcBairitu(cost, skill.levelUpGoldRate)), Text("skill0/needGoldText"));
        Run("press SkillContent PressLevelUpButton");
        Assert.Equal("Lv.2", Text("skill0/levelText"));
        Assert.Equal(2, Data.skillDataList[0].skillLevel);

        // The 0.1 s wait lets a frame run so the timer text appears; its format is digits, one
        // decimal and "s", such as "12.3s".
        Run("press SkillContent PressUseButton", "wait 0.1");
        Assert.True(skill.isUsing);
        Assert.Matches(@"^\d+\.\ds$", Text("skill0/useTimeText"));
        Tap();
        // While the skill is active, a tap shows hero damage scaled by 1 + skillPower.
        Assert.Equal(Tani(CalcBairitu(CC.characters.CalcHeroDamage(), skill.skillPower)), Text("damageTextPool/DamageText(Clone)"));
        Wait(skill.limitTime);
        Assert.False(skill.isUsing);
        Assert.Null(Text("skill0/useTimeText"));
        // After limitTime the use timer hides and the mm:ss cool-down starts; the 2-second slack
        // covers time already spent in the waits.
        Assert.InRange(Seconds(Text("skill0/waitTimeText")), skill.waitTime - 2, skill.waitTime);
        // a level-up in the cool-down keeps its label
        Assert.Equal("Cooldown", Text("skill0/waitLabel"));
        Run("press SkillContent PressLevelUpButton", "wait 0.1");
        Assert.Equal("Cooldown", Text("skill0/waitLabel"));

        // the ready time was saved at use: what is left of it survives a restart
        Restart("Map0");
        // The menu is opened again because Restart clears the open tab and rebuilds the panels.
        Run("press FooterPanel PressMenuButton 0", "wait 0.1");
        int left = Seconds(Text("skill0/waitTimeText"));
        // The remaining time is read from the saved ready time, with 4 seconds of slack for the
        // waits around the restart.
        Assert.InRange(left, skill.waitTime - 4, skill.waitTime);
        Run("pause 100", "wait 0.1");
        // After the host's "pause 100", the count must drop by 100 ± 1, so the cool-down keeps
        // running while the game is paused.
        Assert.InRange(Seconds(Text("skill0/waitTimeText")), left - 101, left - 99);
    }

    [Fact]
    public void CompanionsTab_HiresLevelsUpAndTotalsTheDps()
    {
        Enter("Map0");
        Data.goldSet = new DamageSet(4, 1);
        Restart("Map0");
        // After the restart with 10,000 gold, the companions tab shows its NEW badge.
        Assert.Equal("NEW", Text("tab1/new"));
        Run("press FooterPanel PressMenuButton 1");
        Assert.Equal("Total DPS", Text("menuParent/leftText"));
        Assert.Equal(CC.friendMasterTable.All[0].NameList[1], Text("friend0/nameText"));
        // Only the first companion row exists before anyone is hired.
        Assert.Null(Text("friend1/nameText"));

        // The expected gold is computed from row 0's totalNeedGold before the press spends it.
        DamageSet gold = CalcMainasu(Data.goldSet, CC.characters.friendLevelUpContentList[0].totalNeedGold);
        Run("press FriendContent PressLevelUpButton");
        Assert.Equal(1, Data.friendDataList[0].friendLevel);
        Assert.Equal(Tani(gold), Text("Header/goldText"));
        // Hiring friend 0 shows friendImageList[3], which the host prints as its name in brackets.
        Assert.Equal("[" + CC.friendImageList[3].name + "]", Text("friendBG/Friend0/friendImage"));
        Assert.Equal(Tani(Dps(0)), Text("menuParent/rightText"));
        Assert.Equal("Lv.1", Text("friend0/levelText"));

        Run("press FriendContent PressLevelUpButton");
        Assert.Equal("Lv.2", Text("friend0/levelText"));
        // The second row appears only after friend 0 reaches level 2; "#1" then presses the second
        // FriendContent.
        Assert.Equal(CC.friendMasterTable.All[1].NameList[1], Text("friend1/nameText"));
        Run("press FriendContent#1 PressLevelUpButton");
        Assert.Equal(1, Data.friendDataList[1].friendLevel);
        // Total DPS is the sum of each friend's damage divided by its Speed.
        Assert.Equal(Tani(CalcPlus(Dps(0), Dps(1))), Text("menuParent/rightText"));
    }

    [Fact]
    public void Equipment_ARareDropIsStockedTakenAndEquipped()
    {
        Enter("Map0");
        Ability.totalAbilityList[9] = 100f; // a drop-rate bonus that makes every kill drop
        // Taps stop as soon as map 0's stage counter leaves 0, with at most 20 tries.
        for (int i = 0; i < 20 && Data.stageNumberList[0] == 0; i++) Tap();
        Assert.Single(Data.soubiStokList);
        int number = Data.soubiStokList[0];
        SoubiMaster soubi = CC.soubiMasterTable.All[number];
        // The drop must come from the rank list that matches its own RareRate.
        Assert.Contains(number, CC.soubiRareRankList[soubi.RareRate]);
        Assert.Equal("1", Text("soubiStok/stokAmountText"));
        Assert.True(Shown("ItemGetEffect(Clone)/itemText: Equipment get!"));

        Run("press SoubiStok PressSoubiStok");
        Assert.Equal("0", Text("soubiStok/stokAmountText"));
        Assert.Equal(soubi.NameList[1], Text("SoubiGetPrefab(Clone)/soubiNameText"));
        // The rarity shows RareRate + 1 stars, so rank 0 shows one star.
        Assert.Equal(new string('★', soubi.RareRate + 1), Text("SoubiGetPrefab(Clone)/rareText"));
        Assert.Equal(1, Data.soubiDataList[number].level);

        Run("press FooterPanel PressMenuButton 2");
        Assert.Equal("1/" + CC.soubiMasterTable.All.Count, Text("menuParent/leftText"));
        Assert.Equal(soubi.NameList[1], Text("soubi" + number + "/soubiNameText"));
        // The slot is selected first, then the item, which equips it into slot 0.
        Run("press SoubiSlot PressSelf", "press SoubiContent PressSelf");
        Assert.Equal(number, Data.soubiSlotList[0]);
        Assert.Equal(soubi.NameList[1], Text("slot0/soubiNameText"));
        float[] expected = new float[Ability.totalAbilityList.Length];
        expected[soubi.AbilityNumber] = soubi.Amount + soubi.AmountRate;
        // Equipping rebuilds the whole ability array, so the 100 written earlier at index 9 is
        // gone and only this item's Amount + AmountRate stays.
        Assert.Equal(expected, Ability.totalAbilityList);
    }

    [Fact]
    public void FragmentsTab_CountsUnlocksAreaBossesAt100AndSetsTheVersusBoss()
    {
        Enter("Map0");
        // The pieces add up to 60 + 39 = 99, one short of the 100 that enables area bosses.
        Data.bossKakeraList[0].kakera = 60;
        Data.bossKakeraList[1].kakera = 39;
        Data.isTaisenEnableBoolInt = 1;
        Restart("Map0");
        Run("press FooterPanel PressMenuButton 3");
        // Two bosses count as owned because only bosses 0 and 1 hold pieces.
        Assert.Equal("BOSS 2/" + CC.enemyMasterTable.All.Count, Text("bossGetAmountText"));
        Assert.Equal("Area BOSS 0/" + CC.bossMasterTable.All.Count, Text("areaBossGetAmountText"));
        Assert.Equal("BOSS pieces 99/100", Text("totalKakeraAmountText"));
        Assert.False(One<FooterMenu3>().areaBossButton.interactable);
        Assert.Equal("x 39", Text("boss1/kakeraAmountText"));
        Assert.Equal(CC.enemyMasterTable.All[1].NameList_Boss[1], Text("boss1/bossNameText"));

        Run("press BossKakeraContent#1 PressSelf");
        Assert.Equal(CC.enemyMasterTable.All[1].NameList_Boss[1], Text("BossStatusPrefab(Clone)/bossNameText"));
        Assert.Equal("x 39", Text("BossStatusPrefab(Clone)/kakeraAmountText"));
        // Setting boss 1 stores 1 in setBossNumber and disables the button for the boss already
        // set.
        Run("press BossStatusPrefab PressSetButton");
        Assert.Equal(1, Data.setBossNumber);
        Assert.False(One<BossStatusPrefab>().setButton.interactable);

        // A single area-boss piece brings the total to 100, and the label then drops its "/100".
        Data.areaBossKakeraList[2].kakera = 1;
        Restart("Map0");
        Run("press FooterPanel PressMenuButton 3");
        Assert.Equal("BOSS pieces 100", Text("totalKakeraAmountText"));
        Assert.True(One<FooterMenu3>().areaBossButton.interactable);
        Assert.Equal(1, Data.isAreaBossKakeraEnabled);
        Run("press FooterMenu3 PressAreaBossButton");
        // Switching to the area-boss list removes the regular boss rows.
        Assert.Null(Text("boss1/kakeraAmountText"));
        Assert.Equal(CC.bossMasterTable.All[2].NameList[1], Text("areaBoss2/bossNameText"));
        Run("press AreaBossKakeraContent PressSelf", "press BossStatusPrefab PressSetButton");
        // Area boss 2 is stored as 102, while regular boss 1 was stored as 1.
        Assert.Equal(102, Data.setBossNumber);
    }

    [Fact]
    public void TreasuresTab_BuysThemWithStonesAndLevelsThemUp()
    {
        Enter("Map0");
        Data.stone = 20;
        Restart("Map0");
        Run("press FooterPanel PressMenuButton 4");
        int all = CC.hihouMasterTable.All.Count;
        Assert.Equal("0/" + all, Text("getHihouAmountText"));
        // With no treasures owned, the first one costs 1 stone.
        Assert.Equal("1", Text("needStoneText"));

        Run("press FooterMenu4 PressHihouGetButton");
        Assert.Equal(19, Data.stone);
        // The purchase picks its treasure at random, so the test finds the only one at level 1.
        int number = Enumerable.Range(0, all).Single(i => Data.hihouDataList[i].level == 1);
        HihouMaster hihou = CC.hihouMasterTable.All[number];
        Assert.Equal(hihou.NameList[1], Text("hihouGetPanel/hihouGetNameText"));
        Assert.Equal(hihou.Amount + hihou.AmountRate, Ability.totalAbilityList[hihou.AbilityNumber]);
        Assert.Equal("Lv.1", Text("hihou" + number + "/levelText"));
        // owning n costs n * n + 1 stones for the next
        Assert.Equal("2", Text("needStoneText"));
        Run("press FooterMenu4 PressHihouGetButton");
        // The stones trace to 20 - 1 = 19 and then 19 - 2 = 17; with two owned, the next costs 2 ×
        // 2 + 1 = 5.
        Assert.Equal(17, Data.stone);
        Assert.Equal("2/" + all, Text("getHihouAmountText"));
        Assert.Equal("5", Text("needStoneText"));

        // The bonus is the level-1 HihouBonus as a truncated percent, and the level-up costs 1 +
        // bonus / 5 with integer division; for example, 0.25 gives 25 and a cost of 6.
        int bonus = (int)(hihou.HihouBonus * 1f * 100f);
        Assert.Equal((1 + bonus / 5).ToString(), Text("hihou" + number + "/needAmountText"));
        // Only owned treasures get a HihouContent row, so the row index counts the owned ones
        // before this number.
        int row = Enumerable.Range(0, all).Count(i => i < number && Data.hihouDataList[i].level != 0);
        Run("press HihouContent#" + row + " PressLevelUpButton");
        Assert.Equal(17 - 1 - bonus / 5, Data.stone);
        Assert.Equal("Lv.2", Text("hihou" + number + "/levelText"));
        float[] expected = new float[Ability.totalAbilityList.Length];
        int percent = 0;
        // The expected totals cover every owned treasure: Amount + AmountRate × level per ability,
        // and each percent truncated on its own before summing.
        for (int i = 0; i < all; i++)
        {
            HihouMaster h = CC.hihouMasterTable.All[i];
            int level = Data.hihouDataList[i].level;
            if (level == 0) continue;
            expected[h.AbilityNumber] += h.Amount + h.AmountRate * level;
            percent += (int)(h.HihouBonus * level * 100f);
        }
        Assert.Equal(expected, Ability.totalAbilityList);
        Assert.Equal(percent + "%", Text("menuParent/leftText"));
    }

    [Fact]
    public void ShopTab_SpendsCrystalsOnGoldCoolDownsAndADraw()
    {
        Enter("Map0");
        Data.crystal = 100;
        Data.skillDataList[0].skillLevel = 1;
        // usedTime is set 200 seconds past the server clock, and the restart must load it as a
        // wait of more than 150 seconds.
        Data.skillDataList[0].usedTime = (int)GameServerClock.Now() + 200;
        Restart("Map0");
        int[] price = Example.Canvas.ShopPrices;
        Skill skill = CC.skillMaster.skillList[0];
        Assert.True(skill.waitTimer > 150);
        Run("press FooterPanel PressMenuButton 5");
        // A rate of 170 makes the gold offer 171 times heroGoldSet.
        DamageSet offer = CalcBairitu(CC.characters.heroGoldSet, 170);
        Assert.Equal(Tani(offer), Text("goldButton/goldAmountText"));
        Assert.Equal(price[2].ToString(), Text("gatyaButton/useAmountText"));

        DamageSet gold = CalcPlus(Data.goldSet, offer);
        Run("press FooterMenu5 PressGoldButton");
        // The three prices are spent in order: price[0] buys gold, price[1] resets the cool-down,
        // and price[2] pays for the draw.
        Assert.Equal(100 - price[0], Data.crystal);
        Assert.Equal(Tani(gold), Text("Header/goldText"));

        Run("press FooterMenu5 PressSkillButton");
        Assert.Equal(100 - price[0] - price[1], Data.crystal);
        // The skill button clears both the live timer and the saved usedTime.
        Assert.Equal(0, skill.waitTimer);
        Assert.Equal(0, Data.skillDataList[0].usedTime);

        Run("press FooterMenu5 GatyaButton");
        int left = 100 - price.Sum();
        Assert.Equal(left, Data.crystal);
        // The draw grants one item at level 1, found by search because the pick is random.
        int number = Enumerable.Range(0, CC.soubiMasterTable.All.Count).Single(i => Data.soubiDataList[i].level == 1);
        Assert.Equal(CC.soubiMasterTable.All[number].NameList[1], Text("SoubiGetPrefab(Clone)/soubiNameText"));
        Assert.Equal(left.ToString(), Text("FooterPanel/crystalText"));
        FooterMenu5 shop = One<FooterMenu5>();
        // Each shop button is enabled exactly when its price is at most the crystals left.
        Assert.Equal(price.Select(p => p <= left), shop.useButtonList.Select(b => b.interactable));
    }

    [Fact]
    public void Footer_OpensSwitchesAndClosesMenusWithBadgesAndTipsOnce()
    {
        // The plain scene command is used instead of Enter, so the first-entry tip stays open and
        // can be checked.
        Run("scene Map0");
        Assert.Equal(1, Data.tutorialBoolIntList[6]);
        Assert.NotNull(Text("TutorialPrefab(Clone)/childPanel/tip6"));
        Assert.Equal("NEW", Text("tab0/new"));
        // No menu rows exist until a tab is pressed.
        Assert.DoesNotContain(Show(), l => l.Contains("/menuParent/"));
        Run("press TutorialPanel SelfDestroy", "press FooterPanel PressMenuButton 0");
        Assert.NotNull(Text("tip0"));
        Assert.Equal("Tap damage", Text("menuParent/rightText"));
        Assert.Equal(Text("heroContent/damageText"), Text("menuParent/leftText"));
        // The button of the open tab is disabled.
        Assert.False(One<FooterPanel>().footerButtonList[0].GetComponent<UnityEngine.UI.Button>().interactable);
        Run("press TutorialPanel SelfDestroy", "press HeroContent PressLevelUpButton");
        // A hero level-up clears tab 0's NEW badge.
        Assert.Null(Text("tab0/new"));

        Run("press FooterPanel PressMenuButton 1");
        Assert.NotNull(Text("tip1"));
        Assert.Equal("Total DPS", Text("menuParent/leftText"));
        // Opening tab 1 hides the hero row, and returning to tab 0 shows no tip a second time.
        Assert.Null(Text("heroContent/damageText"));
        Run("press TutorialPanel SelfDestroy", "press FooterPanel PressMenuButton 0");
        Assert.Empty(Commands.Components(typeof(TutorialPanel), true));
        Assert.NotNull(Text("heroContent/damageText"));

        // Closing sets nowOpenMenuNumber to -1 at once, but the rows are gone only after the 0.4 s
        // wait.
        Run("press FooterPanel PressParentCloseButton");
        Assert.Equal(-1, FooterPanel.nowOpenMenuNumber);
        Run("wait 0.4");
        Assert.DoesNotContain(Show(), l => l.Contains("/menuParent/"));

        Restart("Map0");
        Run("press FooterPanel PressMenuButton 0", "press FooterPanel PressMenuButton 1");
        // The tip flags are saved, so no tip opens after a restart.
        Assert.Empty(Commands.Components(typeof(TutorialPanel), true));
    }

    [Fact]
    public void Saving_KeepsProgressAcrossARestartUntilReset()
    {
        Enter("Map0");
        // Taps stop as soon as map 0's stage counter advances, with at most 50 tries.
        for (int i = 0; i < 50 && Data.stageNumberList[0] == 0; i++) Tap();
        Run("wait 0.6", "press FooterPanel PressMenuButton 0", "press HeroContent PressLevelUpButton");
        string[] before = { Text("stageText"), Text("Header/goldText"), Text("heroContent/levelText") };
        Assert.StartsWith("2/", before[0]);
        Assert.Equal("Lv.2", before[2]);
        Run("quit");
        // Quitting writes PlayerPrefs.json into saveDir, and the file must hold the SaveData type
        // name.
        Assert.Contains(typeof(SaveData).FullName, File.ReadAllText(Path.Combine(saveDir, "PlayerPrefs.json")));

        Restart("Map0");
        Run("press FooterPanel PressMenuButton 0");
        Assert.Equal(before, new[] { Text("stageText"), Text("Header/goldText"), Text("heroContent/levelText") });

        // After Data.Reset, the restart shows stage 1, level 1 and a fresh SaveData's gold.
        Data.Reset();
        Restart("Map0");
        Run("press FooterPanel PressMenuButton 0");
        Assert.StartsWith("1/", Text("stageText"));
        Assert.Equal("Lv.1", Text("heroContent/levelText"));
        Assert.Equal(Tani(new SaveData().goldSet), Text("Header/goldText"));
    }

    [Fact]
    public void Tensei_GivesStonesAndStagesResetsProgressAndKeepsTreasures()
    {
        Enter("Map0");
        Data.stageNumberList[0] = 25;
        Data.stageNumberList[1] = 10;
        Data.bossWinList[3] = 1;
        Data.heroLevel = 30;
        Data.friendDataList[0].friendLevel = 5;
        Data.hihouDataList[2].level = 2;
        Data.stone = 1;
        Restart("Map0");
        Run("press FooterPanel PressMenuButton 0");
        Assert.True(One<FooterMenu0>().tenseiButton.interactable);
        Run("press DialogPanel OpenTenseiPanel");
        // The tensei panel offers 3 stones for this save.
        Assert.Equal("3", Text("tenseiPanel/tenseiStoneText"));

        Run("press DialogPanel PressTenseiOkButton", "wait 0.6");
        // The stones trace to 1 + 3 = 4, and preStageCount 35 matches 25 + 10 from the two stage
        // counters.
        Assert.Equal(4, Data.stone);
        Assert.Equal(3, Data.preStageStone);
        Assert.Equal(35, Data.preStageCount);
        Assert.Equal(1, Data.heroLevel);
        Assert.Equal(0, Data.friendDataList[0].friendLevel);
        Assert.All(Data.stageNumberList, s => Assert.Equal(0, s));
        // Treasures keep their level through tensei and still feed the ability array with Amount +
        // AmountRate × 2.
        Assert.Equal(2, Data.hihouDataList[2].level);
        HihouMaster hihou = CC.hihouMasterTable.All[2];
        Assert.Equal(hihou.Amount + hihou.AmountRate * 2, Ability.totalAbilityList[hihou.AbilityNumber]);
        Assert.Equal("1/" + CC.enemyMasterTable.All[0].MaxStage, Text("stageText"));
        Assert.Equal(Tani(new SaveData().goldSet), Text("Header/goldText"));
        Assert.Null(Text("tenseiPanel/tenseiStoneText"));
        // After tensei the panel is closed, and friend 0, now at level 0, shows no image.
        Assert.Null(Text("friendBG/Friend0/friendImage"));
    }
}
