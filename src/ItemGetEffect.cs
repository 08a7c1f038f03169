/*
 * Brief pop-up for a picked-up item. Init shows only the image whose index equals kind, sets the
 * localized text, and destroys the object after 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// アイテム取得の演出。表示して少ししたら消える
/// </summary>
public class ItemGetEffect : MonoBehaviour {

    //0:クリスタル 1:装備 の画像
    public GameObject[] itemImageList;
    public Text itemText;

    //LOCALIZE_NUMBER順
    string[] crystalString = new string[] { "クリスタル x5", "Crystal x5", "水晶 x5", "크리스탈 x5" };
    string[] soubiString = new string[] { "装備ゲット!", "Equipment get!", "获得装备!", "장비 획득!" };

    //0:タップで得たクリスタル 1:レアドロップの装備
    public void Init(int kind) {
        for (int i = 0; i < itemImageList.Length; i++) {
            // An image is active only when its index equals kind, so exactly one is shown when
            // kind is a valid index.
            itemImageList[i].SetActive(i == kind);
        }
        // Any kind other than 0 gets the equipment text.
        if (kind == 0) {
            itemText.text = crystalString[CommonCanvas.LOCALIZE_NUMBER];
        } else {
            itemText.text = soubiString[CommonCanvas.LOCALIZE_NUMBER];
        }
        StartCoroutine(SelfDestroy());
    }

    IEnumerator SelfDestroy() {
        yield return new WaitForSeconds(1.5f);
        // The object is destroyed, not deactivated, so each pop-up is a new instance.
        Destroy(gameObject);
    }
}
