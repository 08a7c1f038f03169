/// <summary>
/// レベルアップ情報クラス
/// <para>Characters が計算し、HeroContent と FriendContent が表示する</para>
/// </summary>
public class LevelUpContent
{
    /// <summary>
    /// 上げるレベル数
    /// </summary>
    public int levelCount;
    /// <summary>
    /// 上げるレベル分の合計ゴールド
    /// </summary>
    public DamageSet totalNeedGold;
    /// <summary>
    /// 最後のレベルに必要なゴールド
    /// </summary>
    public DamageSet nowNeedGold;
    /// <summary>
    /// 上げた後のダメージ
    /// </summary>
    public DamageSet totalAddDamage;
    /// <summary>
    /// 増えるダメージ
    /// </summary>
    public DamageSet nowAddDamage;
    /// <summary>
    /// レベルアップ出来るかどうか
    /// </summary>
    public bool isEnableLevelUp;
}
