/*
 * Holds a large number as damage x 10^rate, so that HP and gold that grow stage after stage stay
 * representable far past a float's range. Saved through LitJson, so its fields are public and it
 * has a parameterless constructor.
 */

/// <summary>
/// ダメージ（ゴールド）の値クラス
/// <para>値は damage × 10^rate</para>
/// </summary>
public class DamageSet
{
    /// <summary>
    /// 10の乗数
    /// </summary>
    public float rate;
    /// <summary>
    /// 仮数
    /// </summary>
    public float damage;

    public DamageSet()
    {
        rate = 0;
        damage = 0;
    }

    public DamageSet(float rate, float damage)
    {
        this.rate = rate;
        this.damage = damage;
    }
}
