/*
 * Pop-up for one damage number: each time the object is enabled it hides itself again after
 * showTime seconds, so a pool can reactivate it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// ダメージポップアップ。表示して少ししたら非表示になり、DamageTextPoolで使い回す
/// </summary>
public class DamageTextObject : MonoBehaviour {

    public Text damageText;

    //表示している秒数
    private float showTime = 0.8f;

    /// <summary>
    /// Runs on every activation, so each reuse restarts the countdown; Unity stops the coroutine if
    /// the object is deactivated earlier.
    /// </summary>
    void OnEnable() {
        StartCoroutine(Hide());
    }

    public void SetText(string s) {
        damageText.text = s;
    }

    public void SetColor(Color32 c) {
        damageText.color = c;
    }

    IEnumerator Hide() {
        yield return new WaitForSeconds(showTime);
        gameObject.SetActive(false);
    }
}
