using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup with one boss's name, picture and fragments; bosses of 100 and up are area bosses (row +
/// 100). Its set button makes the boss the player's versus boss; SelfScript closes it.
/// </summary>
public class BossStatusPrefab : MonoBehaviour
{
    public Text bossNameText;
    public Text kakeraAmountText;
    public Image bossImage;
    public Button setButton;

    private int bossNumber;

    /// <summary>
    /// isEnemyBoss: 他プレイヤーのボスならセットボタンを出さない
    /// </summary>
    public void Init(bool isEnemyBoss, int num, int kakera)
    {
        bossNumber = num;
        SetBossView(bossNumber, bossNameText, bossImage);
        kakeraAmountText.text = "x " + kakera;

        setButton.gameObject.SetActive(!isEnemyBoss);
        // 既にセット中のボスなら押せない
        setButton.interactable = SavableSingleton<SaveData>.Instance.setBossNumber != bossNumber;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// ボスの名前と画像をセットする（100以上はエリアボスの行 + 100）
    /// </summary>
    public static void SetBossView(int bossNumber, Text nameText, Image image)
    {
        if (bossNumber < 100)
        {
            nameText.text = CommonCanvas.s_CommonCanvas.enemyMasterTable.All[bossNumber].NameList_Boss[CommonCanvas.LOCALIZE_NUMBER];
            image.sprite = Resources.Load<Sprite>("Boss/" + bossNumber);
        }
        else
        {
            BossMaster bossMaster = CommonCanvas.s_CommonCanvas.bossMasterTable.All[bossNumber - 100];
            nameText.text = bossMaster.NameList[CommonCanvas.LOCALIZE_NUMBER];
            image.sprite = Resources.Load<Sprite>("AreaBoss/" + bossMaster.BossNumber);
        }
    }

    public void PressSetButton()
    {
        SoundManager.Instance.PlaySE(0);
        SavableSingleton<SaveData>.Instance.setBossNumber = bossNumber;
        SavableSingleton<SaveData>.Instance.Save();
        setButton.interactable = false;
    }
}
