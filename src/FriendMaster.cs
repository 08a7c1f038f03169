/*
 * Holds one friend character row: numbers, element value, damage and gold base values with their
 * rates, speed, skill data and names in four languages. DamageSetInit builds damageSet and goldSet
 * from the rates and amounts, and SetNames builds NameList; both must run after the row's values
 * are filled.
 */
using UnityEngine;

public class FriendMaster : MasterBase
{
    //プロパティ//////////////////////////////////////

    // フレンド番号
    public int FriendNumber { get; private set; }
    // 属性値
    public int ZokuseiNumber { get; private set; }
    // ダメージ倍率
    public float DamageRate { get; private set; }
    // ダメージ量
    public float DamageAmount { get; private set; }
    // ダメージ上昇
    public float DamageUpRate { get; private set; }
    // スピード
    public float Speed { get; private set; }
    // ゴールド倍率
    public float GoldRate { get; private set; }
    // ゴールド量
    public float GoldAmount { get; private set; }
    // ゴールド上昇
    public float GoldUpRate { get; private set; }
    // スキル番号
    public int SkillNumber { get; private set; }
    // スキル上昇
    public float SkillUpRate { get; private set; }
    // スキル上昇回数
    public int SkillUpCount { get; private set; }

    //名前（日本語）
    public string Name_ja { get; private set; }
    //名前（英語）
    public string Name_en { get; private set; }
    //名前（中国語）
    public string Name_zh { get; private set; }
    //名前（韓国語）
    public string Name_ko { get; private set; }

    //メソッド///////////////////////////////////
    //フレンドのダメージ計算に使う倍率クラスの作成
    public DamageSet damageSet;
    public DamageSet goldSet;
    
    public float skillPower;

    public string[] NameList;

    public void DamageSetInit()
    {
        // Passes the rate first and the amount second; goldSet on the next line pairs GoldRate and
        // GoldAmount in the same order.
        damageSet = new DamageSet(DamageRate, DamageAmount);
        goldSet = new DamageSet(GoldRate, GoldAmount);
    }

    public void SetNames()
    {
        // Uses the same language order as the other masters: ja, en, zh, ko at indices 0 to 3.
        NameList = new string[]
        {
            Name_ja,
            Name_en,
            Name_zh,
            Name_ko
        };
    }
}
