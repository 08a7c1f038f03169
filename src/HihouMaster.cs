/*
 * Holds one treasure row: its number, ability number, bonus, base amount, per-level amount
 * increase, and names in four languages. SetNames collects the names into NameList.
 */
using UnityEngine;

public class HihouMaster:MasterBase
{
    //プロパティ
    /// <summary>
    /// 秘宝の番号
    /// </summary>
    public int HihouNumber { get; private set; }
    /// <summary>
    /// 特性番号
    /// </summary>
    public int AbilityNumber { get; private set; }
    /// <summary>
    /// 秘宝ボーナス
    /// </summary> 
    public float HihouBonus { get; private set; }
    /// <summary>
    /// 特性値の代入する量
    /// </summary>
    public float Amount { get; private set; }
    /// <summary>
    /// レベルが上がるごとにできる特性値の増える量
    /// </summary>
    public float AmountRate { get; private set; }

    //名前（日本語）
    public string Name_ja { get; private set; }
    //名前（英語）
    public string Name_en { get; private set; }
    //名前（中国語）
    public string Name_zh { get; private set; }
    //名前（韓国語）
    public string Name_ko { get; private set; }

    //メソッド///////////////////////////////////
    public string[] NameList;


    //全ての言語リストを作成
    public void SetNames()
    {
        // NameList stays null until this runs, and its order is ja, en, zh, ko at indices 0 to 3.
        NameList = new string[]
       {
            Name_ja,
            Name_en,
            Name_zh,
            Name_ko
       };
    }
}
