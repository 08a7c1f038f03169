/*
 * Holds one row of the enemy area table: area and map image numbers, stage count, HP and gold base
 * values with their growth and multiplier rates, boss multipliers, an ability, four equipment drop
 * rates, and map and boss names in Japanese, English, Chinese and Korean. The properties have
 * private setters, so outside code cannot assign them directly. SetNames gathers the names into
 * arrays indexed by language, so one index picks a language.
 */
using UnityEngine;

/// <summary>
/// Each instance is one table row, and its name arrays stay null until SetNames runs.
/// </summary>
public class EnemyMaster : MasterBase
{
    //プロパティ
    /// <summary>
    /// エリア番号
    /// </summary>
    public int AreaNumber { get; private set; }
    /// <summary>
    /// マップ絵番号
    /// </summary>
    public int MapImageNumber { get; private set; }
    /// <summary>
    /// マップ名（日本語）
    /// </summary>
    public string MapName_ja { get; private set; }
    /// <summary>
    /// マップ名（英語）
    /// </summary>
    public string MapName_en { get; private set; }
    /// <summary>
    /// マップ名（中国語）
    /// </summary>
    public string MapName_zh { get; private set; }
    /// <summary>
    /// マップ名（韓国語）
    /// </summary>
    public string MapName_ko { get; private set; }

    /// <summary>
    /// 最大ステージ数
    /// </summary>
    public int MaxStage { get; private set; }
    /// <summary>
    /// HPの上がり方
    /// </summary>
    public float HpUpRate { get; private set; }
    /// <summary>
    /// ＨＰ倍率
    /// </summary>
    public float HpRate { get; private set; }
    /// <summary>
    /// 敵ＨＰ（基本値）
    /// </summary>
    public float HpAmount { get; private set; }
    /// <summary>
    /// ゴールドの上がり方
    /// </summary>
    public float GoldUpRate { get; private set; }
    /// <summary>
    /// ゴールド倍率
    /// </summary>
    public float GoldRate { get; private set; }
    /// <summary>
    /// 敵ゴールド（基本値）
    /// </summary>
    public float GoldAmount { get; private set; }
    /// <summary>
    /// ボス倍率
    /// </summary>
    public float BossRate { get; private set; }
    /// <summary>
    /// 対戦のときの敵のHP倍率
    /// </summary>
    public float TaisenBossHpRate { get; private set; }

    /// <summary>
    /// ボス名（日本語）
    /// </summary>
    public string BossName_ja { get; private set; }
    /// <summary>
    /// ボス名（英語）
    /// </summary>
    public string BossName_en { get; private set; }
    /// <summary>
    /// ボス名（中国語）
    /// </summary>
    public string BossName_zh { get; private set; }
    /// <summary>
    /// ボス名（韓国語）
    /// </summary>
    public string BossName_ko { get; private set; }

    /// <summary>
    /// 特性番号
    /// </summary>
    public int AbilityNumber { get; private set; }
    /// <summary>
    /// 特性量
    /// </summary>
    public float AbilityAmount { get; private set; }
    /// <summary>
    /// ドロップ率（武器）
    /// </summary>
    public float SoubiDrop0 { get; private set; }
    /// <summary>
    /// ドロップ率（頭）
    /// </summary>
    public float SoubiDrop1 { get; private set; }
    /// <summary>
    /// ドロップ率（体）
    /// </summary>
    public float SoubiDrop2 { get; private set; }
    /// <summary>
    /// ドロップ率（装飾）
    /// </summary>
    public float SoubiDrop3 { get; private set; }

    //メソッド
    public string[] NameList_Map;
    /// <summary>
    /// Both name arrays are public fields rather than properties, and they are only filled by
    /// SetNames.
    /// </summary>
    public string[] NameList_Boss;

    //全ての言語リストを作成
    public void SetNames()
    {
        // Index order is ja 0, en 1, zh 2, ko 3, so NameList_Map[1] is MapName_en.
        NameList_Map = new string[]
        {
            MapName_ja,
            MapName_en,
            MapName_zh,
            MapName_ko
        };

        // Uses the same language order, so one index selects a matching map name and boss name.
        NameList_Boss = new string[]
        {
            BossName_ja,
            BossName_en,
            BossName_zh,
            BossName_ko
        };
    }
}
