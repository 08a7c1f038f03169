/*
 * Draws one equipment row and equips the item on press. Init hides rows at level 0; otherwise it
 * fills name, level and ability text and colors the background by where the item is equipped. The
 * three cases are the selected slot (SoubiSlot.s_SelectSlotNumber), another slot or no slot.
 * PressSelf puts the item into the selected slot, then recomputes abilities, saves and refreshes
 * the footer.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One equipment row; level 0 means not owned and the row hides. Pressing it equips the item in
/// the selected slot.
/// </summary>
public class SoubiContent : MonoBehaviour
{
    public Text soubiNameText;
    public Text levelText;
    public Text abilityText;
    public Image backImage;

    /// <summary>
    /// Kept from Init for PressSelf.
    /// </summary>
    private int soubiNumber;

    public void Init(int num)
    {
        soubiNumber = num;
        if (SavableSingleton<SaveData>.Instance.soubiDataList[num].level == 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            SoubiMaster soubiMaster = CommonCanvas.s_CommonCanvas.soubiMasterTable.All[num];
            soubiNameText.text = soubiMaster.NameList[CommonCanvas.LOCALIZE_NUMBER];
            levelText.text = "Lv." + SavableSingleton<SaveData>.Instance.soubiDataList[num].level;

            abilityText.text = AbilityText(num);

            // 選択中のスロットに装備中、他のスロットに装備中、未装備で色を分ける
            backImage.color = FooterMenu2.miSoubiColor;
            // If the item sits in several slots, the last match sets the color; PressSelf keeps it
            // in one slot.
            for (int i = 0; i < SavableSingleton<SaveData>.Instance.soubiSlotList.Length; i++)
            {
                if (SavableSingleton<SaveData>.Instance.soubiSlotList[i] == num)
                {
                    if (i == SoubiSlot.s_SelectSlotNumber)
                    {
                        backImage.color = FooterMenu2.selectColor;
                    }
                    else
                    {
                        backImage.color = FooterMenu2.soubiColor;
                    }
                }
            }
            gameObject.SetActive(true);
        }
    }

    //特性名 + (Amount + AmountRate x レベル + TextAmount) + 単位
    public static string AbilityText(int num)
    {
        SoubiMaster soubiMaster = CommonCanvas.s_CommonCanvas.soubiMasterTable.All[num];
        AbilityMaster abilityMaster = CommonCanvas.s_CommonCanvas.abilityMasterTable.All[soubiMaster.AbilityNumber];
        // For example, Amount 5, AmountRate 2, level 3 and TextAmount 0 give 11.
        float amount = soubiMaster.Amount + soubiMaster.AmountRate * SavableSingleton<SaveData>.Instance.soubiDataList[num].level + abilityMaster.TextAmount;
        // The number is joined straight after the name and before the unit, with no separator.
        return abilityMaster.NameList[CommonCanvas.LOCALIZE_NUMBER] + amount + abilityMaster.Tani;
    }

    public void PressSelf()
    {
        SoundManager.Instance.PlaySE(0);
        // 他のスロットに付けていれば外してから、選択中のスロットに付ける
        for (int i = 0; i < SavableSingleton<SaveData>.Instance.soubiSlotList.Length; i++)
        {
            if (SavableSingleton<SaveData>.Instance.soubiSlotList[i] == soubiNumber)
            {
                SavableSingleton<SaveData>.Instance.soubiSlotList[i] = -1;
            }
        }
        // Whatever item was in the selected slot is overwritten and becomes unequipped.
        SavableSingleton<SaveData>.Instance.soubiSlotList[SoubiSlot.s_SelectSlotNumber] = soubiNumber;

        Ability.SetTotalAbility();
        SavableSingleton<SaveData>.Instance.Save();
        CommonCanvas.s_CommonCanvas.footerPanel.Koushin();
    }
}
