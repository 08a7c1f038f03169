using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// セーブデーターのクラス
/// </summary>
public class SaveData : SavableSingleton<SaveData> // SavableSingleton
{
    // 音量
    public int bgmVolume = 5;
    public int seVolume = 5;
    public int firstGameSceneBoolInt = 0;
    public int friendImageBoolInt = 1;
    public int reviewBoolInt = 0;
    public int koukokuAmount = 0;
    public int dougaGetBoolInt = 0;
    public int crystal = 0;
    public int stone = 0;
    public int whiteBall = 0;
    public int preStageStone = 0;
    public int oldPlayTime;
    public int taisenPlayTime = 0;
    public int setBossNumber;
    public int isTaisenEndBoolInt;
    public int totalKakin;
    public int isLimitedKakinBoolInt;
    public DateTime firstLoginTime;
    public int isAreaBossKakeraEnabled = 0;
    public int isTaisenEnableBoolInt = 0;

    public int totalPlayTime = 0;
    public int zakoGekihaCount = 0;
    public int rareGekihaCount = 0;
    public int superRareGekihaCount = 0;
    public int ultraRareGekihaCount = 0;
    public int bossGekihaCount = 0;
    public int areaBossGekihaCount = 0;
    public int totalDragonStone = 0;
    public int preStageCount = 0;
    public int heroAvatarNumber = 0;
    public int tapCount = 0;
    public int totalTapCount = 0;
    public int mugenStageMax = 0;
    public int nowMapNumber;
    public int[] tutorialBoolIntList = new int[10];

    // 広告
    public int levelUpTani = 1;
    /// <summary>
    /// Starts negative, giving a few free counts before the first video ad condition.
    /// </summary>
    public int beforeDougaKoukokuCount = -4;
    // バックエンド用
    public string userId = string.Empty;
    /// <summary>
    /// Fixed sizes below cap how many friends, items and slots the game can store.
    /// </summary>
    public int[] pvpResultList = new int[3];
    // 英雄の名前
    public string heroName = "HERO";
    /// <summary>
    /// 英雄のアバター数
    /// </summary>
    public int getAvatarAmount = 1;
    /// <summary>
    /// 英雄のアバター取得ブール整数フラグリスト
    /// </summary>
    public int[] heroAvatarGetBoolIntList = new int[50];
    /// <summary>
    /// アバターアイテムドロップリスト
    /// </summary>
    public int[] dropAvatorItemList = new int[50];
    /// <summary>
    /// 装備ドロップリスト
    /// </summary>
    public int[] dropSoubiList = new int[100];
    /// <summary>
    /// 装備データリスト
    /// </summary>
    public SoubiData[] soubiDataList = new SoubiData[100];
   /// <summary>
    /// 装備スロットリスト
    /// </summary>
    public int[] soubiSlotList = new int[] { -1, -10, -10, -10, -10 };
    /// <summary>
    /// 英雄の秘宝データリスト
    /// </summary>
    public HihouData[] hihouDataList = new HihouData[100];
    /// <summary>
    /// ボス上げるかけらリスト
    /// </summary>
    public KakeraData[] bossKakeraList = new KakeraData[100];
    /// <summary>
    /// エリアボス上げるかけらリスト
    /// </summary>
    public KakeraData[] areaBossKakeraList = new KakeraData[100];
    /// <summary>
    /// クリスタル移動の取得数
    /// </summary>
    public int crystalGetCount = 200;
    /// <summary>
    /// ゴールドセット
    /// </summary>
    public DamageSet goldSet = new DamageSet(0, 100);
    /// <summary>
    /// 英雄のレベル数
    /// </summary>
    public int heroLevel = 1;

    /// <summary>
    /// 採用している「配下」
    /// </summary>
    public FriendData[] friendDataList = new FriendData[100];
    /// <summary>
    /// 採用している「スキル」
    /// </summary>
    public SkillData[] skillDataList = new SkillData[10];
    /// <summary>
    /// 主人公コレクションの表示用ブール整数フラグリスト
    /// </summary>
    public int[] stageNumberList = new int[100];
    /// <summary>
    /// ボスの討伐数
    /// </summary>
    public int[] bossWinList = new int[100];
    /// <summary>
    /// 装備ストック
    /// </summary>
    public List<int> soubiStokList = new List<int>();
}

/// <summary>
/// セーブデータ―の配下のクラス
/// </summary>
public class FriendData
{
    /// <summary>
    /// フレンドレベルを記録する用
    /// </summary>
    public int friendLevel;
    /// <summary>
    /// そのフレンドがいるかいないか
    /// 伏せられているか出現させるか
    /// </summary>
    public int isEnableBoolInt;
    /// <summary>
    /// 強化レベルを記録する用
    /// </summary>
    public int kyokaLevel;
}

/// <summary>
/// スキルデータクラス
/// </summary>
public class SkillData
{
    /// <summary>
    /// スキルレベルを記録する用
    /// </summary>
    public int skillLevel;
    /// <summary>
    /// スキルが上限時間を記録する用
    /// </summary>
    public int usedTime;
}

/// <summary>
/// 装備データクラス
/// </summary>
public class SoubiData
{
    /// <summary>
    /// 表示用ブール整数フラグリスト
    /// </summary>
    public int showBoolInt;
    /// <summary>
    /// レベル
    /// </summary>
    public int level;
}

/// <summary>
/// 秘宝データクラス
/// </summary>
public class HihouData
{
    /// <summary>
    /// 表示用ブール整数フラグリスト
    /// </summary>
    public int showBoolInt;
    /// <summary>
    /// レベル
    /// </summary>
    public int level;
}

/// <summary>
/// かけらデータクラス
/// </summary>
public class KakeraData
{
    /// <summary>
    /// 表示用ブール整数フラグリスト
    /// </summary>
    public int showBoolInt;
    /// <summary>
    /// かけらの数
    /// </summary>
    public int kakera;
}
