using UnityEngine;

/// <summary>
/// スキルクラス
/// </summary>
[System.Serializable]
public class Skill
{
    /// <summary>
    /// スキルレベルのマックス値
    /// </summary>
    public int maxLevel;
    /// <summary>
    /// スキル解放条件となる英雄の上限レベル
    /// </summary>
    public int unlockLevel;
    /// <summary>
    /// スキル効果の発動でき持続時間
    /// </summary>
    public int limitTime;
    /// <summary>
    /// スキルのクールタイム
    /// </summary>
    public int waitTime;
    /// <summary>
    /// スキルの発動待機時間
    /// </summary>
    [HideInInspector]
    public float waitTimer;
    /// <summary>
    /// スキルの持続時間
    /// </summary>
    [HideInInspector]
    public float usingTimer;

    /// <summary>
    /// スキル購入時のスキルの係数値
    /// </summary>
    public float defaultRate;
    /// <summary>
    /// スキル購入時のスキルの購入値
    /// </summary>
    public float defaultGold;
    /// <summary>
    /// スキル購入時のスキルの購入値の乗倍率
    /// 係数の乗算倍率
    /// </summary>
    public float levelUpGoldRate;
    /// <summary>
    /// スキル効果の倍率
    /// </summary>
    public float skillPower;
    /// <summary>
    /// スキル効果の倍率の増加値
    /// </summary>
    public float skillUpAmount;

    /// <summary>
    /// スキルの番号
    /// </summary>
    [HideInInspector]
    public int skillNum;
    /// <summary>
    /// スキルを使用中のブール値
    /// </summary>
    [HideInInspector]
    public bool isUsing;
    /// <summary>
    /// 発動を待機中のブール値
    /// </summary>
    [HideInInspector]
    public bool isWaiting;
    /// <summary>
    /// スキルを使用するのに必要な値セット
    /// </summary>
    [HideInInspector]
    public DamageSet needGoldSet;

    /// <summary>
    /// スキルレベル上げたときに必要なゴールドメソッド
    /// </summary>
    public void SetNeedGold()
    {
        // Resets cost from defaults; LevelUp must then be replayed for each saved level.
        needGoldSet = new DamageSet(defaultRate, defaultGold);
    }

    /// <summary>
    /// スキルレベル上げたときに必要なゴールドメソッド
    /// </summary>
    public void LevelUp()
    {
        // Cost grows geometrically per level while power grows linearly.
        needGoldSet = DamageCalcMaster.CalcBairitu(needGoldSet, levelUpGoldRate);
        skillPower += (skillUpAmount);
    }
}
