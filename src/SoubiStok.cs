/*
 * Queues rare-drop equipment numbers in SaveData.soubiStokList and hands them out oldest first.
 * GetSoubiStok appends a number; PressSoubiStok removes the front entry and shows the
 * SoubiGetPrefab pop-up. It then raises that item's level by one, saves and refreshes the footer.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// レアドロップした装備のストック。押すと古い順に一つ受け取る
/// </summary>
public class SoubiStok : MonoBehaviour {

    //ストックの数
    public Text stokAmountText;

    void Start() {
        SetStokAmountText();
    }

    //ドロップした装備をストックする
    public void GetSoubiStok(int num) {
        // Only the list changes here; no Save is called, so the entry is written at the next save.
        SavableSingleton<SaveData>.Instance.soubiStokList.Add(num);
        SetStokAmountText();
    }

    //ストックを押した時
    public void PressSoubiStok() {
        // When the stock is empty, the press plays no sound and changes nothing.
        if (SavableSingleton<SaveData>.Instance.soubiStokList.Count == 0) {
            return;
        }
        SoundManager.Instance.PlayLongSE(0);

        //一番古いものを受け取る
        int soubiNumber = SavableSingleton<SaveData>.Instance.soubiStokList[0];
        SavableSingleton<SaveData>.Instance.soubiStokList.RemoveAt(0);
        SetStokAmountText();

        GameObject soubiGetPrefab = Instantiate(Resources.Load<GameObject>("Effect/SoubiGetPrefab"), CommonCanvas.s_CommonCanvas.transform);
        soubiGetPrefab.GetComponent<SoubiGetPrefab>().Init(soubiNumber);
        // Level 0 becomes 1, which makes the item owned; a duplicate drop raises the level again.
        SavableSingleton<SaveData>.Instance.soubiDataList[soubiNumber].level += 1;
        SavableSingleton<SaveData>.Instance.Save();
        CommonCanvas.s_CommonCanvas.footerPanel.Koushin();
    }

    private void SetStokAmountText() {
        stokAmountText.text = SavableSingleton<SaveData>.Instance.soubiStokList.Count.ToString();
    }
}
