/*
 * Holds one area boss row: its number, time limit, HP and gold base values, the six elements it
 * heals from, the ability its fragments give, and names in four languages. DamageSetInit builds
 * damageSet and goldSet, and SetNames builds NameList; both must run after the row is filled.
 */
using UnityEngine;

public class BossMaster : MasterBase
{
    //プロパティ//////////////////////////////////////

    // ボス番号（画像、討伐リストの番号）
    public int BossNumber { get; private set; }
    // 制限時間（秒）
    public float LimitTime { get; private set; }
    // HP倍率
    public float HpRate { get; private set; }
    // HP量
    public float HpAmount { get; private set; }
    // ゴールド倍率
    public float GoldRate { get; private set; }
    // ゴールド量
    public float GoldAmount { get; private set; }
    // 属性（1なら回復する）0～4は配下の属性、5は英雄のタップ
    public int Zokusei0 { get; private set; }
    public int Zokusei1 { get; private set; }
    public int Zokusei2 { get; private set; }
    public int Zokusei3 { get; private set; }
    public int Zokusei4 { get; private set; }
    public int Zokusei5 { get; private set; }
    // 特性番号
    public int AbilityNumber { get; private set; }
    // 特性量
    public float AbilityAmount { get; private set; }

    //名前（日本語）
    public string Name_ja { get; private set; }
    //名前（英語）
    public string Name_en { get; private set; }
    //名前（中国語）
    public string Name_zh { get; private set; }
    //名前（韓国語）
    public string Name_ko { get; private set; }

    //メソッド///////////////////////////////////
    public DamageSet damageSet;
    public DamageSet goldSet;

    public string[] NameList;

    //属性リスト
    public int[] ZokuseiList
    {
        get { return new int[] { Zokusei0, Zokusei1, Zokusei2, Zokusei3, Zokusei4, Zokusei5 }; }
    }

    public void DamageSetInit()
    {
        damageSet = new DamageSet(HpRate, HpAmount);
        goldSet = new DamageSet(GoldRate, GoldAmount);
    }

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
