/*
 * Awake sets the singleton and the language index, loads the six master tables and prepares their
 * rows, groups equipment by rarity, fills empty save slots and records the first login. Start then
 * runs the character, skill, footer and gold setup. Unity calls every Awake in a scene before the
 * Start calls, so the tables and save slots are ready by then. Data is saved on pause and on quit;
 * on resume, the seconds spent in the background are handed to the skill master.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 共通キャンバスクラス
/// <para>ゲームの始まり。マスターテーブルを読み込み、各マネージャを初期化する</para>
/// </summary>
public class CommonCanvas : MonoBehaviour
{
    public static CommonCanvas s_CommonCanvas;
    /// <summary>
    /// 言語番号 0:日本語 1:英語 2:中国語 3:韓国語
    /// </summary>
    public static int LOCALIZE_NUMBER;

    public MainPanel mainPanel;
    public FooterPanel footerPanel;
    public DialogPanel dialogPanel;
    public Characters characters;
    public SkillMaster skillMaster;

    //マスターテーブル
    [HideInInspector]
    public EnemyMasterTable enemyMasterTable;
    [HideInInspector]
    public FriendMasterTable friendMasterTable;
    [HideInInspector]
    public HihouMasterTable hihouMasterTable;
    [HideInInspector]
    public SoubiMasterTable soubiMasterTable;
    [HideInInspector]
    public AbilityMasterTable abilityMasterTable;
    [HideInInspector]
    public BossMasterTable bossMasterTable;

    /// <summary>
    /// レア度（0～3）ごとの装備番号リスト
    /// </summary>
    [HideInInspector]
    public List<int>[] soubiRareRankList;

    //画像リスト
    /// <summary>
    /// 配下の画像（配下nは n + 3）
    /// </summary>
    public Sprite[] friendImageList;
    public Sprite[] zokuseiImageList;
    public Sprite[] rareFrameImageList;
    public Sprite[] hihouImageList;

    //バックグラウンドに入った時刻
    private float pauseTime;

    void Awake()
    {
        s_CommonCanvas = this;
        // SetLanguage picks one of the four strings, which is parsed as the index. For example "1"
        // selects English.
        LOCALIZE_NUMBER = int.Parse(LocalizeTextBox.SetLanguage(new string[] { "0", "1", "2", "3" }));

        //マスターテーブルの読み込み
        enemyMasterTable = new EnemyMasterTable();
        enemyMasterTable.Load();
        foreach (EnemyMaster m in enemyMasterTable.All)
        {
            m.SetNames();
        }

        friendMasterTable = new FriendMasterTable();
        friendMasterTable.Load();
        foreach (FriendMaster m in friendMasterTable.All)
        {
            // Builds the row's DamageSet values from its rate and amount columns before anything
            // reads them.
            m.DamageSetInit();
            m.SetNames();
        }

        hihouMasterTable = new HihouMasterTable();
        hihouMasterTable.Load();
        foreach (HihouMaster m in hihouMasterTable.All)
        {
            m.SetNames();
        }

        soubiMasterTable = new SoubiMasterTable();
        soubiMasterTable.Load();
        // One list for each rarity 0 to 3. A RareRate outside that range would throw when the item
        // is added.
        soubiRareRankList = new List<int>[4];
        for (int i = 0; i < soubiRareRankList.Length; i++)
        {
            soubiRareRankList[i] = new List<int>();
        }
        foreach (SoubiMaster m in soubiMasterTable.All)
        {
            m.SetNames();
            // For example, an item with RareRate 2 and SoubiNumber 7 puts 7 into the list at index
            // 2.
            soubiRareRankList[m.RareRate].Add(m.SoubiNumber);
        }

        abilityMasterTable = new AbilityMasterTable();
        abilityMasterTable.Load();
        foreach (AbilityMaster m in abilityMasterTable.All)
        {
            m.SetNames();
        }

        bossMasterTable = new BossMasterTable();
        bossMasterTable.Load();
        foreach (BossMaster m in bossMasterTable.All)
        {
            m.DamageSetInit();
            m.SetNames();
        }

        //セーブデータの空きを埋める
        SaveData saveData = SavableSingleton<SaveData>.Instance;
        // New save arrays can hold null entries. Ability.SetTotalAbility reads fields such as
        // hihouDataList[i].level directly, so these must be filled before it runs.
        FillNull(saveData.friendDataList);
        FillNull(saveData.skillDataList);
        FillNull(saveData.soubiDataList);
        FillNull(saveData.hihouDataList);
        FillNull(saveData.bossKakeraList);
        FillNull(saveData.areaBossKakeraList);

        //初回起動時はログイン時刻を記録（期間限定の24時間用）
        if (saveData.firstGameSceneBoolInt == 0)
        {
            // The flag is set and saved at once, so the first login time is recorded only on the
            // very first launch.
            saveData.firstGameSceneBoolInt = 1;
            saveData.firstLoginTime = DateTime.Now;
            saveData.Save();
        }
    }

    //新しいセーブデータの空き(null)を埋める
    private static void FillNull<T>(T[] list) where T : new()
    {
        // Only null entries are replaced; entries that already hold data are kept.
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i] == null)
            {
                list[i] = new T();
            }
        }
    }

    void Start()
    {
        characters.Init();
        skillMaster.Init();
        footerPanel.Init();
        Header.s_header.SetGold();
    }

    //キャンバスにエフェクトを追加する
    public void AddEffect(GameObject prefab)
    {
        // The copy is parented to the canvas transform, so it is drawn as part of this canvas.
        Instantiate(prefab, transform);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            // Remembers the moment the app left the foreground and saves, since the app may not
            // come back.
            pauseTime = Time.realtimeSinceStartup;
            SavableSingleton<SaveData>.Instance.Save();
        }
        else
        {
            //バックグラウンドにいた時間だけスキルの待機時間を減らす
            SkillMaster.backGroundTime = Time.realtimeSinceStartup - pauseTime;
            // For example, pausing at 100.0 s and resuming at 160.5 s passes 60.5 seconds, stored
            // before BackGroundTimeCheck is called.
            skillMaster.BackGroundTimeCheck();
        }
    }

    void OnApplicationQuit()
    {
        // Quitting also saves, which covers exits that never pass through a pause.
        SavableSingleton<SaveData>.Instance.Save();
    }
}
