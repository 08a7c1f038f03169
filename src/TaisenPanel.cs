/*
 * Closes the versus panel. It restores the header parts that Header.SetTaisenScene hid, clears
 * isTaisenNow and reloads the map scene named by nowMapNumber.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 対戦パネルクラス
/// </summary>
public class TaisenPanel : MonoBehaviour
{
    /// <summary>
    /// 対戦パネルを表示中かどうか（ボスの制限時間と配下の攻撃を止める）
    /// </summary>
    public static bool isTaisenNow;

    /// <summary>
    /// 戻るボタン
    /// </summary>
    public void PressBackButton()
    {
        SoundManager.Instance.PlaySE(1);
        gameObject.SetActive(false);

        // SetTaisenSceneで隠したものを戻す
        Header.s_header.stageBG.SetActive(true);
        Header.s_header.hpBG.SetActive(true);
        Header.s_header.timeBG.SetActive(true);
        Header.s_header.bossLoseButton.gameObject.SetActive(true);
        Header.s_header.bossBattleButton.gameObject.SetActive(true);
        // The flag is cleared before the scene load, since the static value would otherwise carry
        // into the map.
        isTaisenNow = false;

        // 元のマップに戻る（GameMaster.Startでバトル再開）
        SceneManager.LoadScene("Map" + SavableSingleton<SaveData>.Instance.nowMapNumber);
    }
}
