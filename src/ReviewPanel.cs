/*
 * Asks the player for a store review. The review button opens the store page, sets reviewBoolInt
 * to 1, saves and destroys the panel; the close button only destroys it, so nothing is recorded.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// レビューのお願いパネル(初回起動時)
/// </summary>
public class ReviewPanel : MonoBehaviour {

    public Text messageText;

    //ストアのページ
    private string storeUrl = "https://play.google.com/store/apps/details?id=com.XXXXXXXXXXXXXXXX.APP_ID";

    public void Init() {
        SoundManager.Instance.PlaySE(0);
        messageText.text = "ゲームを楽しんでいただけていますか？\nよろしければレビューをお願いします！";
    }

    //レビューする
    public void PressReviewButton() {
        SoundManager.Instance.PlaySE(0);
        Application.OpenURL(storeUrl);
        // The flag is set before Save so that it is written to disk.
        SavableSingleton<SaveData>.Instance.reviewBoolInt = 1;
        SavableSingleton<SaveData>.Instance.Save();
        Destroy(gameObject);
    }

    //あとで
    public void PressCloseButton() {
        SoundManager.Instance.PlaySE(1);
        Destroy(gameObject);
    }
}
