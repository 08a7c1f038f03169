/*
 * Shows a boss fragment pickup. Init loads the map's boss picture, picks the message for the
 * current language index and starts a coroutine that destroys the object after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// ボスのかけら取得の演出。表示して少ししたら消える
/// </summary>
public class BossKakeraEffect : MonoBehaviour {

    public Image bossImage;
    public Text kakeraText;

    //LOCALIZE_NUMBER順
    string[] kakeraString = new string[] { "ボスのかけらゲット!", "Boss fragment get!", "获得首领碎片!", "보스 조각 획득!" };

    public void Init(int mapNumber) {
        bossImage.sprite = Resources.Load<Sprite>("Boss/" + mapNumber);
        // The array holds four entries, so the language index must be 0 to 3.
        kakeraText.text = kakeraString[CommonCanvas.LOCALIZE_NUMBER];
        StartCoroutine(SelfDestroy());
    }

    IEnumerator SelfDestroy() {
        yield return new WaitForSeconds(2.0f);
        Destroy(gameObject);
    }
}
