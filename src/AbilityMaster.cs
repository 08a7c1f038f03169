/*
 * Holds one ability row: its number (the index into Ability.totalAbilityList), the amount added
 * to a bonus where it is shown, its unit, and names in four languages. SetNames collects the names
 * into NameList.
 */
using UnityEngine;

public class AbilityMaster : MasterBase
{
    //プロパティ
    /// <summary>
    /// 特性番号
    /// </summary>
    public int AbilityNumber { get; private set; }
    /// <summary>
    /// 表示するときに足す量（倍率なら1）
    /// </summary>
    public float TextAmount { get; private set; }
    /// <summary>
    /// 単位
    /// </summary>
    public string Tani { get; private set; }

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
        NameList = new string[]
        {
            Name_ja,
            Name_en,
            Name_zh,
            Name_ko
        };
    }
}
