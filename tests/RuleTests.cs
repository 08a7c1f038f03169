// The rules that the game rests on: big-number arithmetic, master tables, the save's round trip,
// level growth and drop ranks.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;
using static DamageCalcMaster;

public class RuleTests : GameTest
{
    /// <summary>
    /// The first argument is a base-10 exponent and the second the mantissa, so Set(3, 1.5f) is
    /// 1,500.
    /// </summary>
    static DamageSet Set(float rate, float damage) => new DamageSet(rate, damage);

    static double Value(DamageSet d) => d.damage * Math.Pow(10, d.rate);

    /// <summary>
    /// The exponent must match exactly, while the mantissa is compared to 5 decimal places.
    /// </summary>
    static void Is(float rate, float damage, DamageSet d)
    {
        Assert.Equal(rate, d.rate);
        Assert.Equal(damage, d.damage, 5);
    }

    /// <summary>
    /// Row has columns A, B and C with private setters, which the table loader fills by header
    /// name.
    /// </summary>
    public class Row : MasterBase
    {
        public int A { get; private set; }
        public float B { get; private set; }
        public string C { get; private set; }
    }

    [Fact]
    public void DamageCalc_NormalisesAddsSubtractsScalesAndCompares()
    {
        DamageSet to = Set(9, 9);
        // The value 12,345 normalises to 1.2345 × 10^4.
        CalcInput(to, Set(0, 12345));
        Is(4, 1.2345f, to);
        // A fractional exponent is folded into the mantissa: 10^2.5 ≈ 316.228 becomes (2,
        // 3.16228).
        CalcInput(to, Set(2.5f, 1));
        Is(2, 3.16228f, to);
        CalcInput(to, Set(3, 0.05f));
        Is(1, 5, to);
        // Adding 9 × 10^-7 to 9.999999 carries up to 10, which gives (1, 1).
        Is(1, 1, CalcPlus(Set(0, 9.999999f), Set(-7, 9)));
        // A zero mantissa gives (0, 0) whatever the exponent.
        CalcInput(to, Set(7, 0));
        Is(0, 0, to);

        Is(3, 1.55f, CalcPlus(Set(3, 1.5f), Set(1, 5)));
        Is(3, 1.55f, CalcPlus(Set(1, 5), Set(3, 1.5f)));
        Is(2, 4.5f, CalcPlus(Set(0, 0), Set(1, 45)));
        Is(0, -3, CalcMainasu(Set(0, 5), Set(0, 8)));
        // The difference 1 - 100 = -99 is kept as (1, -9.9), and a difference that reaches zero
        // gives (0, 0).
        Is(1, -9.9f, CalcMainasu(Set(0, 1), Set(3, 0.1f)));
        Is(0, 0, CalcMainasu(Set(4, 2.5f), Set(3, 25)));
        Is(1, 3, CalcBairitu(Set(1, 2), 0.5f));
        Is(3, 1.2f, CalcBairitu(Set(2, 4), 2f));
        // A factor of 1 + (-1) = 0 zeroes the value.
        Is(0, 0, CalcBairitu(Set(5, 2), -1f));

        Assert.True(CalcBool(Set(3, 1), Set(2, 9.99f)));
        // Equal values count as true, so CalcBool holds when the first value is at least the
        // second.
        Assert.True(CalcBool(Set(2, 5), Set(1, 50)));
        Assert.False(CalcBool(Set(2, 9), Set(3, 1)));
        Assert.False(CalcBool(Set(0, -1), Set(0, 0)));
        // CalcGage is the second value over the first: 50 / 100 = 0.5, and 300 / 300 = 1.
        Assert.Equal(0.5f, CalcGage(Set(2, 1), Set(1, 5)), 5);
        Assert.Equal(1f, CalcGage(Set(1, 30), Set(2, 3)), 5);
    }

    [Fact]
    public void DamageCalc_NamesUnitsWithThreeFiguresRoundedDown()
    {
        // Values show three figures rounded down, so 999,999 shows "999K" and negative values show
        // "0". After T the units use two letters: aa is at 10^15, ab at 10^18, and ba at 10^15 +
        // 26 × 3 = 10^93.
        string[] shown = { "0", "0", "7", "999", "1.00K", "12.3K", "123K", "999K", "1.50M", "1.00B", "1.00T", "1.00aa", "2.00ab", "1.00ba" };
        DamageSet[] values =
        {
            Set(0, 0), Set(0, -5), Set(0, 7.9f), Set(2, 9.99f), Set(3, 1), Set(0, 12345), Set(5, 1.23456f), Set(5, 9.99999f),
            Set(6, 1.5f), Set(9, 1), Set(12, 1), Set(15, 1), Set(18, 2), Set(93, 1),
        };
        Assert.Equal(shown, values.Select(DamageCalcMaster.CalcTani));
    }

    [Fact]
    public void MasterTables_SkipShortLinesAndOneColumnTablesRejectUnknownColumnsAndIgnoreTheCulture()
    {
        // A unique folder name keeps these tables apart from any others under Resources.
        string folder = "TestTables" + Guid.NewGuid().ToString("N");
        string dir = Path.Combine(AppContext.BaseDirectory, "Resources", folder);
        Directory.CreateDirectory(dir);
        try
        {
            // Line "2,3" has too few fields and is skipped with one warning; the blank trailing
            // lines are skipped without one.
            File.WriteAllText(Path.Combine(dir, "rows.csv"), "A,B,C\r\n1,2.5,x\r\n2,3\r\n3,4.5,z\r\n\r\n");
            File.WriteAllText(Path.Combine(dir, "one.csv"), "A\n1\n2\n");
            File.WriteAllText(Path.Combine(dir, "bad.csv"), "A,Nope\n1,2\n");
            MasterTableBase<Row> rows = new MasterTableBase<Row>();
            rows.Load(folder + "/rows");
            Assert.Equal(new[] { 1, 3 }, rows.All.Select(r => r.A));
            Assert.Equal(new[] { 2.5f, 4.5f }, rows.All.Select(r => r.B));
            Assert.Equal(new[] { "x", "z" }, rows.All.Select(r => r.C));
            Assert.Equal("Warning: can't load: 2,3", Out.Trim());

            MasterTableBase<Row> one = new MasterTableBase<Row>();
            one.Load(folder + "/one");
            Assert.Empty(one.All);
            // A one-column table loads no rows and adds no warning.
            Assert.Equal(1, Out.Split("Warning:").Length - 1);

            // a culture that writes decimals with a comma reads the same values
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            MasterTableBase<Row> comma = new MasterTableBase<Row>();
            comma.Load(folder + "/rows");
            Assert.Equal(new[] { 2.5f, 4.5f }, comma.All.Select(r => r.B));

            // An unknown column name makes Load throw a NullReferenceException.
            Assert.Throws<NullReferenceException>(() => new MasterTableBase<Row>().Load(folder + "/bad"));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void SaveData_RoundTripsEverySavedType()
    {
        SaveData d = Data;
        d.crystal = 42;
        d.heroName = "Ayu";
        d.tutorialBoolIntList[3] = 1;
        d.soubiStokList.AddRange(new[] { 5, 9 });
        d.firstLoginTime = new DateTime(2024, 5, 6, 7, 8, 9);
        d.goldSet = Set(12.5f, 1.234f);
        d.friendDataList[1] = new FriendData { friendLevel = 3, isEnableBoolInt = 1, kyokaLevel = 2 };
        d.skillDataList[0] = new SkillData { skillLevel = 4, usedTime = 123456 };
        d.soubiDataList[5] = new SoubiData { showBoolInt = 1, level = 2 };
        d.hihouDataList[6] = new HihouData { showBoolInt = 2, level = 3 };
        d.bossKakeraList[7] = new KakeraData { showBoolInt = 1, kakera = 60 };
        d.areaBossKakeraList[1] = new KakeraData { kakera = 4 };
        d.Save();
        // The JSON is taken now so it can be compared with the copy read back later.
        string json = JsonMapper.ToJson(d);

        // read back from the file, as a new process does
        EngineLoop.Reset();
        // Dropping the instance forces the next Data access to read the saved file again.
        ForgetSaveData();
        SaveData e = Data;
        Assert.NotSame(d, e);
        Assert.Equal(42, e.crystal);
        Assert.Equal("Ayu", e.heroName);
        Assert.Equal(1, e.tutorialBoolIntList[3]);
        // The array keeps its length of 10 through the round trip.
        Assert.Equal(10, e.tutorialBoolIntList.Length);
        Assert.Equal(new[] { 5, 9 }, e.soubiStokList);
        Assert.Equal(d.firstLoginTime, e.firstLoginTime);
        Is(12.5f, 1.234f, e.goldSet);
        Assert.Equal(new[] { 3, 1, 2 }, new[] { e.friendDataList[1].friendLevel, e.friendDataList[1].isEnableBoolInt, e.friendDataList[1].kyokaLevel });
        Assert.Equal(123456, e.skillDataList[0].usedTime);
        Assert.Equal(2, e.soubiDataList[5].level);
        Assert.Equal(3, e.hihouDataList[6].level);
        Assert.Equal(60, e.bossKakeraList[7].kakera);
        Assert.Equal(4, e.areaBossKakeraList[1].kakera);
        // Entry 0 was never assigned and reads back as null.
        Assert.Null(e.friendDataList[0]);
        Assert.Equal(json, JsonMapper.ToJson(e));

        e.Reset();
        // Resetting e resets Data, since e is the instance now loaded.
        Assert.Equal(0, Data.crystal);
        Assert.Equal(-1, Data.soubiSlotList[0]);
    }

    [Fact]
    public void LevelGrowth_BoostsEveryTenthAndHundredthLevel()
    {
        Enter("Map0");
        Characters ch = CC.characters;
        // Hero sets the level, reruns HeroInit and returns the damage and gold for that level.
        DamageSet[] Hero(int level)
        {
            Data.heroLevel = level;
            ch.HeroInit();
            return new[] { ch.heroDamageSet, ch.heroGoldSet };
        }
        double Ratio(int level, int kind) => Value(Hero(level)[kind]) / Value(Hero(level - 1)[kind]);

        // the plain step, then the tenth and hundredth steps multiply its growth
        double damageUp = Ratio(2, 0) - 1, goldUp = Ratio(2, 1) - 1;
        // Ordinary levels grow by the same factor as the step from level 1 to level 2.
        foreach (int level in new[] { 9, 11, 99, 101 })
        {
            Assert.Equal(1 + damageUp, Ratio(level, 0), 4);
            Assert.Equal(1 + goldUp, Ratio(level, 1), 4);
        }
        // Steps onto multiples of 10 multiply the growth by the BAISU constants, and the step onto
        // 100 multiplies it by 10 more.
        foreach (int level in new[] { 10, 20, 110 })
        {
            Assert.Equal(1 + damageUp * Characters.BAISU_DAMAGE, Ratio(level, 0), 4);
            Assert.Equal(1 + goldUp * Characters.BAISU_GOLD, Ratio(level, 1), 4);
        }
        Assert.Equal(1 + damageUp * Characters.BAISU_DAMAGE * 10, Ratio(100, 0), 3);
        Assert.Equal(1 + goldUp * Characters.BAISU_GOLD * 10, Ratio(100, 1), 3);

        // the level-up preview takes the same boosted step as the replay
        Hero(99);
        // With 10^30 gold, the preview is built from level 99.
        Data.goldSet = Set(30, 1);
        Data.levelUpTani = 1;
        ch.CheckHeroLevelUp();
        // The preview's cost equals the gold value at level 100, and its added damage equals
        // damage(100) - damage(99), within 0.1%.
        Assert.Equal(Value(Hero(100)[1]), Value(ch.heroLevelUpContent.totalNeedGold), 1e-3 * Value(Hero(100)[1]));
        Assert.Equal(Value(Hero(100)[0]) - Value(Hero(99)[0]), Value(ch.heroLevelUpContent.nowAddDamage), 1e-3 * Value(Hero(100)[0]));

        FriendMaster friend = CC.friendMasterTable.All[0];
        double Friend(int level)
        {
            Data.friendDataList[0].friendLevel = level;
            ch.FriendDataInit();
            return Value(friend.damageSet);
        }
        // Friends follow the same pattern, growing by 1 + DamageUpRate each level with the same
        // boosts at 10 and 100.
        Assert.Equal(1 + friend.DamageUpRate, Friend(9) / Friend(8), 4);
        Assert.Equal(1 + friend.DamageUpRate * Characters.BAISU_DAMAGE, Friend(10) / Friend(9), 4);
        Assert.Equal(1 + friend.DamageUpRate * Characters.BAISU_DAMAGE * 10, Friend(100) / Friend(99), 3);
    }

    [Fact]
    public void DropSelect_PicksARankByTheMapsDropRatesThenAnItemOfIt()
    {
        Enter("Map0");
        EnemyMaster map = CC.enemyMasterTable.All[0];
        // The SoubiDrop thresholds are cumulative percents; for example, 30, 10 and 2 give rank
        // chances of 70, 20, 8 and 2.
        double[] chance = { 100 - map.SoubiDrop0, map.SoubiDrop0 - map.SoubiDrop1, map.SoubiDrop1 - map.SoubiDrop2, map.SoubiDrop2 };
        const int draws = 40000;
        int[] ranks = new int[4];
        int[] items = new int[CC.soubiMasterTable.All.Count];
        for (int i = 0; i < draws; i++)
        {
            int number = DropSelect.SelectDropSoubiNumber(0);
            ranks[CC.soubiMasterTable.All[number].RareRate]++;
            items[number]++;
        }
        for (int r = 0; r < 4; r++)
        {
            double p = chance[r] / 100;
            // Each rank's share must fall within 4 standard errors plus 0.001; for p = 0.5 that is
            // about ±0.011, and GameTest's fixed seed makes the draws repeat.
            Assert.InRange(ranks[r] / (double)draws, p - 4 * Math.Sqrt(p * (1 - p) / draws) - 1e-3, p + 4 * Math.Sqrt(p * (1 - p) / draws) + 1e-3);
            // For every rank above 5%, each of its items must be drawn at least once.
            if (p > 0.05) Assert.All(CC.soubiRareRankList[r], n => Assert.True(items[n] > 0));
        }
    }
}
