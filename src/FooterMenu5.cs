/*
 * Runs the crystal shop tab. Index 0 of useButtonList, useAmountList and useAmountTextList is the
 * gold purchase, 1 is the skill reset and 2 is the equipment draw. Init clears the header strings,
 * prices each button against the crystals held and sizes the content. Each button handler deducts
 * its cost, applies its effect and calls footerPanel.Koushin to refresh the footer.
 */
using UnityEngine;
using UnityEngine.UI;

public class FooterMenu5 : FooterMenuParent
{
    public Transform contentParent;
    public Button[] useButtonList;
    public int[] useAmountList;
    public Text[] useAmountTextList;
    public Text goldAmountText;
    /// <summary>
    /// This is computed by CheckContent; the gold button adds exactly this amount, which is the one
    /// shown in the gold text.
    /// </summary>
    private DamageSet goldSet;

    public override void Init(int num)
    {
        leftString = string.Empty;
        rightString = string.Empty;

        CheckContent();
        SetParentHeight();



        base.Init(num);
    }

    public void PressGoldButton()
    {
        SoundManager.Instance.PlayLongSE(0);
        // The precomputed goldSet is added to the saved gold, then the floating text, footer and
        // header are refreshed, and the result is saved.
        SavableSingleton<SaveData>.Instance.goldSet = DamageCalcMaster.CalcPlus(SavableSingleton<SaveData>.Instance.goldSet, goldSet);
        SavableSingleton<SaveData>.Instance.crystal -= useAmountList[0];
        CommonCanvas.s_CommonCanvas.mainPanel.ShowGoldText(CommonCanvas.s_CommonCanvas.mainPanel.goldTextPool.transform.position, "+" + DamageCalcMaster.CalcTani(goldSet));
        CommonCanvas.s_CommonCanvas.footerPanel.Koushin();
        Header.s_header.SetGold();
        SavableSingleton<SaveData>.Instance.Save();
    }

    public void PressSkillButton()
    {
        SoundManager.Instance.PlayLongSE(0);
        // The skill master's SetSkillTaikiOff is called before the cost is deducted.
        CommonCanvas.s_CommonCanvas.skillMaster.SetSkillTaikiOff();
        SavableSingleton<SaveData>.Instance.crystal -= useAmountList[1];
        CommonCanvas.s_CommonCanvas.footerPanel.Koushin();
        SavableSingleton<SaveData>.Instance.Save();
    }

    public void GatyaButton()
    {
        SoundManager.Instance.PlayLongSE(0);
        SavableSingleton<SaveData>.Instance.crystal -= useAmountList[2];
        // An equipment index comes from DropSelect with argument 9; the effect prefab is shown and
        // that item's saved level is raised by 1.
        int soubiNumber = DropSelect.SelectDropSoubiNumber(9);
        GameObject soubiGetPrefab = Instantiate(Resources.Load<GameObject>("Effect/SoubiGetPrefab"), CommonCanvas.s_CommonCanvas.transform);
        soubiGetPrefab.GetComponent<SoubiGetPrefab>().Init(soubiNumber);
        SavableSingleton<SaveData>.Instance.soubiDataList[soubiNumber].level += 1;
        CommonCanvas.s_CommonCanvas.footerPanel.Koushin();
    }

    public void CheckContent()
    {
        // The hero's gold set is copied, then scaled by CalcBairitu with 170.
        goldSet = new DamageSet(CommonCanvas.s_CommonCanvas.characters.heroGoldSet.rate, CommonCanvas.s_CommonCanvas.characters.heroGoldSet.damage);

        goldSet = DamageCalcMaster.CalcBairitu(goldSet, 170);
        goldAmountText.text = DamageCalcMaster.CalcTani(goldSet);
        for (int i = 0;i < useButtonList.Length;i++)
        {
            useAmountTextList[i].text = useAmountList[i].ToString();

            // A button stays enabled only while its cost is at most the crystals held.
            if (useAmountList[i] > SavableSingleton<SaveData>.Instance.crystal)
            {
                useButtonList[i].interactable = false;
            }
            else
            {
                useButtonList[i].interactable = true;
            }
        }
    }

    private void SetParentHeight()
    {
        Vector2 size = contentParent.GetComponent<RectTransform>().sizeDelta;

        // A zero isLimitedKakinBoolInt keeps the current size. Otherwise height is fixed at 520 *
        // 1.5 = 780.
        if(SavableSingleton<SaveData>.Instance.isLimitedKakinBoolInt == 0)
        {
            contentParent.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x, size.y);
        }
        else
        {
            contentParent.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x, 520*1.5f);
        }
    }
}
