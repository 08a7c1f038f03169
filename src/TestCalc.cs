/*
 * Runs when the button is pressed: it advances two rate pairs stage by stage, logs the first
 * pair's rate for each stage to a file, then shows the final values in the UI texts.
 */
using UnityEngine;
using System.IO; // ファイルを扱うライブラリ
using System.Text; // 文字列ストリームを扱うライブラリ
using UnityEngine.UI;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    /// <summary>
    /// The type argument is accepted and thrown away, so the attribute stores nothing.
    /// </summary>
    public MonoPInvokeCallbackAttribute(System.Type type) { }
}

public class TestCalc : MonoBehaviour {

    public Text goldText;
    public Text hpText;
    public Text boss;
    public Text rateAmount;
    public Text rateAmount2;

    //----------------測定したい変数群↓ ------------------//
    public float maxStage;

    public float syokiRate;
    public float syokiDamage;

    public float syokiGoldRare;
    public float syokiGoldAmount;

    public float upRate;
    public float upGoldRate;
    //----------------測定した変数群↑ ------------------//

    string txt;

    public void PressButton()
    {

        DamageSet calc1 = new DamageSet(syokiRate, syokiDamage);
        DamageSet calc2 = new DamageSet(syokiGoldRare,syokiGoldAmount);

        StringBuilder log = new StringBuilder();
        
        // The int counter is compared with a float, so a maxStage of 20.5 runs 21 stages.
        for (int i = 0; i < maxStage; i++)
        {
            // Every tenth stage (i = 9, 19, ...) leaves both sets unchanged but still logs a rate,
            // so with maxStage 20 the sets are updated 18 times.
            if(i % 10 != 9)
            {
                calc1 = DamageCalcMaster.CalcBairitu(calc1, upRate);
                calc2 = DamageCalcMaster.CalcBairitu(calc2, upGoldRate);
            }

            log.AppendLine(string.Format("{0:f2}",calc1.rate));
        }

        //最終倍率をtextに出力
        txt = log.ToString(); // stringを返す
        // The relative path is resolved against the working directory, and false overwrites any
        // earlier log.
        StreamWriter writer = new StreamWriter("../LogHero.txt", false); // 上書きで生成するよ
        writer.WriteLine(txt); // 出力するよ
        writer.Flush(); // 吐き出し
        writer.Close(); // 終了


        //---------テキストで単位をつけ、端末に表示---------//
        rateAmount.text = calc1.rate.ToString();
        rateAmount2.text = calc2.rate.ToString();
        hpText.text = DamageCalcMaster.CalcTani(calc1);
        goldText.text = DamageCalcMaster.CalcTani(calc2);
        // This passes calc1 through CalcBairitu again with 3f and does not change calc1 itself.
        boss.text = DamageCalcMaster.CalcTani(DamageCalcMaster.CalcBairitu(calc1, 3f));
    }
}
