/*
 * Unlocks battle the first time Start sees the saved flag at 0. It sets the flag, enables the
 * battle button and shows the ranking button.
 */
using UnityEngine;

/// <summary>
/// 対戦開放クラス
/// </summary>
public class TaisenOpen : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (SavableSingleton<SaveData>.Instance.isTaisenEnableBoolInt == 0)
        {
            SavableSingleton<SaveData>.Instance.isTaisenEnableBoolInt = 1;
            Header.s_header.taisenButton.interactable = true;
            Header.s_header.rankingButton.gameObject.SetActive(true);

            // 対戦のチュートリアル
            if (SavableSingleton<SaveData>.Instance.tutorialBoolIntList[7] == 0)
            {
                // The battle tutorial opens only while tutorialBoolIntList[7] is still 0.
                GameObject tutorialPanel = Instantiate(Resources.Load<GameObject>("Effect/TutorialPrefab"), CommonCanvas.s_CommonCanvas.transform);
                tutorialPanel.GetComponent<TutorialPanel>().Init(7);
            }
        }
    }
}
