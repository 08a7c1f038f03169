/*
 * Arithmetic on DamageSet values (damage x 10^rate). Every result is a new, normalised set
 * (1 <= |damage| < 10, zero as 0 and 0); only CalcInput writes into its first argument.
 */
using System;
using System.Globalization;

/// <summary>
/// ダメージ計算クラス
/// <para>ダメージ、ゴールド、コストの計算は全てここを通る</para>
/// </summary>
public static class DamageCalcMaster
{
    /// <summary>
    /// 千ごとの単位 K M B T の後は aa ab …
    /// </summary>
    static readonly string[] taniList = new string[] { "", "K", "M", "B", "T" };

    //toにfromの値を代入する
    public static void CalcInput(DamageSet to, DamageSet from)
    {
        // The source is normalised and only its two fields are copied, so to remains the same
        // object.
        DamageSet ds = Seiki(from.rate, from.damage);
        to.rate = ds.rate;
        to.damage = ds.damage;
    }

    //足し算 a + b
    public static DamageSet CalcPlus(DamageSet a, DamageSet b)
    {
        DamageSet x = Seiki(a.rate, a.damage);
        DamageSet y = Seiki(b.rate, b.damage);
        // A zero operand returns the other one, already normalised.
        if (x.damage == 0) return y;
        if (y.damage == 0) return x;

        // 大きい方のrateに合わせる
        if (x.rate < y.rate)
        {
            // Swapping ensures x has the larger exponent, so y is scaled down rather than up. For
            // example, 5000 (3, 5.0) plus 20 (1, 2.0) gives 5 + 2 * 10^-2 = 5.02 at rate 3.
            DamageSet t = x;
            x = y;
            y = t;
        }
        double sum = x.damage + y.damage * Math.Pow(10, y.rate - x.rate);
        // floatの精度より小さい差は0とする（打ち消し合った残り）
        if (Math.Abs(sum) < 1e-6)
        {
            return new DamageSet();
        }
        return Seiki(x.rate, sum);
    }

    //引き算 a - b（マイナスも残す）
    public static DamageSet CalcMainasu(DamageSet a, DamageSet b)
    {
        // Subtraction is addition with b's mantissa negated, so a smaller a gives a negative
        // result.
        return CalcPlus(a, new DamageSet(b.rate, -b.damage));
    }

    //倍率 a × (1 + r)
    public static DamageSet CalcBairitu(DamageSet a, float r)
    {
        DamageSet x = Seiki(a.rate, a.damage);
        // For example, 2.0e3 with r = 0.5 gives 2.0 * 1.5 = 3.0e3.
        return Seiki(x.rate, x.damage * (1.0 + r));
    }

    //a >= b
    public static bool CalcBool(DamageSet a, DamageSet b)
    {
        // Equal values give a zero difference, which counts as true.
        return CalcMainasu(a, b).damage >= 0;
    }

    //ゲージ用 now / max
    public static float CalcGage(DamageSet max, DamageSet now)
    {
        DamageSet m = Seiki(max.rate, max.damage);
        DamageSet n = Seiki(now.rate, now.damage);
        return (float)(n.damage / m.damage * Math.Pow(10, n.rate - m.rate));
    }

    //単位をつけて表示用の文字列にする（12345なら12.3K）
    public static string CalcTani(DamageSet a)
    {
        DamageSet x = Seiki(a.rate, a.damage);
        if (x.damage <= 0)
        {
            return "0";
        }
        if (x.rate < 3)
        {
            // 1000未満は整数（切り捨て）
            return Math.Floor(x.damage * Math.Pow(10, x.rate) + 1e-4).ToString(CultureInfo.InvariantCulture);
        }
        // For example, 12345 is (4, 1.2345): keta = 1, d = floor(123.45) / 10 = 12.3, printed with
        // F1 plus the unit "K", giving "12.3K".
        int r = (int)x.rate;
        int keta = r % 3;
        // 有効数字3桁で切り捨て
        double d = Math.Floor(x.damage * 100 + 1e-4) / Math.Pow(10, 2 - keta);
        string s = d.ToString(keta == 0 ? "F2" : keta == 1 ? "F1" : "F0", CultureInfo.InvariantCulture);
        return s + TaniName(r / 3);
    }

    private static string TaniName(int num)
    {
        if (num < taniList.Length)
        {
            return taniList[num];
        }
        num -= taniList.Length;
        // Past "T", num 5 becomes 0, giving "aa", and num 6 gives "ab".
        return ((char)('a' + num / 26 % 26)).ToString() + (char)('a' + num % 26);
    }

    //正規化 1 <= |damage| < 10、0は0と0
    private static DamageSet Seiki(double rate, double damage)
    {
        // Zero and NaN both normalise to (0, 0).
        if (damage == 0 || double.IsNaN(damage))
        {
            return new DamageSet();
        }
        // 小数のrateは仮数に入れる
        double r = Math.Floor(rate);
        // For example, rate 2.5 with damage 3 gives r = 2 and d = 3 * 10^0.5 ≈ 9.487.
        double d = damage * Math.Pow(10, rate - r);
        double e = Math.Floor(Math.Log10(Math.Abs(d)));
        d = d / Math.Pow(10, e);
        r += e;
        float f = (float)d;
        // The cast to float can round a mantissa such as 9.99999999 up to 10, so it is shifted
        // back into range here.
        if (Math.Abs(f) >= 10f)
        {
            f /= 10f;
            r += 1;
        }
        else if (Math.Abs(f) < 1f)
        {
            f *= 10f;
            r -= 1;
        }
        return new DamageSet((float)r, f);
    }
}
