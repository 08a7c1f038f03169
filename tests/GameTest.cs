// The base of every test: a clean world, save and seed per test, the host's typed commands, and
// short ways to read what they print.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly string saveDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Scenes.Register();
        CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Console.SetOut(output);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saveDir);
        Environment.SetEnvironmentVariable("LANG", "en");
        EngineLoop.Reset();
        SavableSingleton<SaveData>.Instance.Reset();
        UnityEngine.Random.InitState(7);
        ResetStatics();
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        Console.SetOut(console);
        if (Directory.Exists(saveDir)) Directory.Delete(saveDir, true);
        Assert.DoesNotContain("Error:", Out);
    }

    /// <summary>The game's statics as a fresh process has them.</summary>
    protected static void ResetStatics()
    {
        HeroContent.isGotHeroImage = false;
        FooterPanel.nowOpenMenuNumber = -1;
        MainPanel.isTapEnable = MainPanel.isBossBattle = MainPanel.isAreaBossBattle = false;
        MainPanel.isRareEnemyBoolInt = 0;
        TaisenPanel.isTaisenNow = false;
        SoubiSlot.s_SelectSlotNumber = 0;
        BossPanel.bossTableNumber = 0;
        SkillMaster.backGroundTime = 0;
        Array.Clear(Ability.totalAbilityList);
    }

    protected static SaveData Data => SavableSingleton<SaveData>.Instance;
    protected static CommonCanvas CC => CommonCanvas.s_CommonCanvas;
    protected static string Tani(DamageSet d) => DamageCalcMaster.CalcTani(d);

    /// <summary>What the stand-ins and Debug printed so far.</summary>
    protected string Out => output.ToString();

    /// <summary>Runs typed commands; none may fail, throw or miss its target.</summary>
    protected string Run(params string[] lines)
    {
        string all = "";
        foreach (string line in lines)
        {
            string r = Commands.Run(line);
            Assert.False(r.StartsWith("error:") || r.Contains("\nerror:") || r.StartsWith("press:") || r.StartsWith("usage"), line + " -> " + r);
            all += r;
        }
        Assert.DoesNotContain("Error:", Out);
        return all;
    }

    protected void Wait(float seconds) => Run("wait " + seconds.ToString(CultureInfo.InvariantCulture));

    protected void Tap(int times = 1)
    {
        for (int i = 0; i < times; i++) Run("press MainPanel TapDamage");
    }

    protected string[] Show() => Run("show").Split('\n', StringSplitOptions.RemoveEmptyEntries);

    /// <summary>The text shown at the path ending in suffix, or null when nothing shows there.</summary>
    protected string Text(string suffix)
    {
        string line = Show().FirstOrDefault(l => l.Substring(0, l.IndexOf(": ")).EndsWith(suffix));
        return line?.Substring(line.IndexOf(": ") + 2);
    }

    protected bool Shown(string end) => Show().Any(l => l.EndsWith(end));

    /// <summary>Loads a scene, closes the tip that opens with it, and waits for the enemy.</summary>
    protected void Enter(string scene)
    {
        Run("scene " + scene);
        while (Commands.Components(typeof(TutorialPanel), true).Count > 0) Run("press TutorialPanel SelfDestroy");
        Run("wait 0.6");
    }

    /// <summary>Quits and starts again at scene with the saved data, as a new process would.</summary>
    protected void Restart(string scene)
    {
        Run("quit");
        EngineLoop.Reset();
        ForgetSaveData();
        ResetStatics();
        Run("scene " + scene, "wait 0.6");
    }

    /// <summary>Drops the loaded save, so the next access reads PlayerPrefs again.</summary>
    protected static void ForgetSaveData() => typeof(SavableSingleton<SaveData>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

    protected static T One<T>() where T : Component => (T)Commands.Components(typeof(T), true).Single();
}
