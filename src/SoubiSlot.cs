/*
 * Draws one equipment slot from SaveData.soubiSlotList and selects it when pressed. A locked slot
 * shows the lock and cannot be selected; any other slot shows the localized empty text or the
 * item's name and ability. The background color marks the selected slot, an equipped slot or an
 * empty one. s_SelectSlotNumber is static and shared with SoubiContent, which equips into that
 * slot.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One of the five equipment slots; SaveData.soubiSlotList holds -10 locked, -1 empty, or the
/// equipped item's number. Pressing an unlocked slot selects it for SoubiContent.
/// </summary>
public class SoubiSlot : MonoBehaviour
{
    public Text soubiNameText;
    public Text abilityText;
    public Image slotImage;
    public GameObject lockObject;

    // 選択中のスロット(最初は0)
    public static int s_SelectSlotNumber;

    private int slotNumber;
    /// <summary>
    /// Indexed by CommonCanvas.LOCALIZE_NUMBER.
    /// </summary>
    private string[] emptyStringList = new string[] { "空き", "Empty", "空", "비어 있음" };

    public void Init(int num)
    {
        slotNumber = num;
        int soubiNumber = SavableSingleton<SaveData>.Instance.soubiSlotList[num];

        if (soubiNumber == -10)
        {
            // ロック中
            lockObject.SetActive(true);
            soubiNameText.text = string.Empty;
            abilityText.text = string.Empty;
            slotImage.color = FooterMenu2.miSoubiColor;
            // Returning early keeps the lock color even when this slot is the selected one.
            return;
        }

        lockObject.SetActive(false);
        if (soubiNumber == -1)
        {
            soubiNameText.text = emptyStringList[CommonCanvas.LOCALIZE_NUMBER];
            abilityText.text = string.Empty;
        }
        else
        {
            soubiNameText.text = CommonCanvas.s_CommonCanvas.soubiMasterTable.All[soubiNumber].NameList[CommonCanvas.LOCALIZE_NUMBER];

            abilityText.text = SoubiContent.AbilityText(soubiNumber);
        }

        // The selection color wins over both the empty color and the equipped color.
        if (num == s_SelectSlotNumber)
        {
            slotImage.color = FooterMenu2.selectColor;
        }
        else if (soubiNumber == -1)
        {
            slotImage.color = FooterMenu2.miSoubiColor;
        }
        else
        {
            slotImage.color = FooterMenu2.soubiColor;
        }
    }

    public void PressSelf()
    {
        // ロック中のスロットは選べない
        if (SavableSingleton<SaveData>.Instance.soubiSlotList[slotNumber] == -10)
        {
            return;
        }
        SoundManager.Instance.PlaySE(0);
        s_SelectSlotNumber = slotNumber;
        CommonCanvas.s_CommonCanvas.footerPanel.Koushin();
    }
}
