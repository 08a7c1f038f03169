/*
 * Shows one area boss's collected pieces as an entry in the hunt tab. Init hides the entry when
 * the save data holds zero pieces for that boss; otherwise it fills name, ability bonus and piece
 * count from the boss and ability master tables. SetNewImage runs shortly after Init and moves the
 * per-boss showBoolInt flag from 0 to 1 to 2, which drives the entry's own new badge and footer
 * badge 3. PressSelf opens a status panel when versus mode is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class AreaBossKakeraContent : MonoBehaviour
{
    public Text bossNameText;
    public Text kakeraAmountText;
    public Text abilityText;
    public Image newImage;
    public Image bossImage;

    private bool isGotImage;
    private int bossNumber;


    /// <summary>
    /// num indexes both areaBossKakeraList and bossMasterTable.All, so the two lists must line up
    /// entry for entry.
    /// </summary>
    public void Init(int num)
    {
        bossNumber = num;
        if (SavableSingleton<SaveData>.Instance.areaBossKakeraList[num].kakera == 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            BossMaster bossMaster = CommonCanvas.s_CommonCanvas.bossMasterTable.All[num];
            bossNameText.text = bossMaster.NameList[CommonCanvas.LOCALIZE_NUMBER];

            // The bonus grows with pieces held: AbilityAmount, plus AbilityAmount / 10 per piece,
            // plus the ability's TextAmount. With AbilityAmount 20, 3 pieces and TextAmount 0,
            // that gives 20 + 2 * 3 = 26.
            float amount = bossMaster.AbilityAmount + bossMaster.AbilityAmount / 10 * SavableSingleton<SaveData>.Instance.areaBossKakeraList[num].kakera + CommonCanvas.s_CommonCanvas.abilityMasterTable.All[bossMaster.AbilityNumber].TextAmount;
            string tani = CommonCanvas.s_CommonCanvas.abilityMasterTable.All[bossMaster.AbilityNumber].Tani;
            abilityText.text = CommonCanvas.s_CommonCanvas.abilityMasterTable.All[bossMaster.AbilityNumber].NameList[CommonCanvas.LOCALIZE_NUMBER] + amount + tani;

            kakeraAmountText.text = "x " + SavableSingleton<SaveData>.Instance.areaBossKakeraList[num].kakera;

            // The sprite is loaded once per instance, and later Init calls keep it.
            if (!isGotImage)
            {
                isGotImage = true;
                // The sprite path uses the master row's BossNumber, not the list index.
                bossImage.sprite = Resources.Load<Sprite>("AreaBoss/" + bossMaster.BossNumber);
            }

            // The short delay lets SetNewImage read activeInHierarchy after this entry is
            // activated and after the calling menu's Init has returned.
            Invoke("SetNewImage", 0.01f);
            gameObject.SetActive(true);
        }
    }

    public void SetNewImage()
    {
        // At 0 (not yet seen), a visible entry clears footer badge 3, stores 1 and shows its own
        // badge, while a hidden entry lights the footer badge instead. A 1 found while hidden
        // becomes 2, and from 2 on the badge stays off.
        if (SavableSingleton<SaveData>.Instance.areaBossKakeraList[bossNumber].showBoolInt == 0)
        {
            //狩りタブが開いている場合--→消して、開いていないの状態にする
            if (gameObject.activeInHierarchy)
            {
                CommonCanvas.s_CommonCanvas.footerPanel.ShowNewImage(3, false);
                SavableSingleton<SaveData>.Instance.areaBossKakeraList[bossNumber].showBoolInt = 1;
                newImage.gameObject.SetActive(true);
            }
            //狩りタブが開いていない場合--→出したままにする
            else
            {
                CommonCanvas.s_CommonCanvas.footerPanel.ShowNewImage(3, true);
            }
        }
        else if (SavableSingleton<SaveData>.Instance.areaBossKakeraList[bossNumber].showBoolInt == 1 && !gameObject.activeInHierarchy)
        {
            SavableSingleton<SaveData>.Instance.areaBossKakeraList[bossNumber].showBoolInt = 2;
            newImage.gameObject.SetActive(false);
        }
        else if (SavableSingleton<SaveData>.Instance.areaBossKakeraList[bossNumber].showBoolInt == 2)
        {
            newImage.gameObject.SetActive(false);
        }
    }

    public void PressSelf()
    {
        if (SavableSingleton<SaveData>.Instance.isTaisenEnableBoolInt != 0)
        {
            SoundManager.Instance.PlaySE(0);
            GameObject bossStatusPanel = Instantiate(Resources.Load<GameObject>("Effect/BossStatusPrefab"), CommonCanvas.s_CommonCanvas.transform);

            // The index is offset by 100 here, where BossKakeraContent passes the plain index.
            bossStatusPanel.GetComponent<BossStatusPrefab>().Init(false, bossNumber + 100, SavableSingleton<SaveData>.Instance.areaBossKakeraList[bossNumber].kakera);

        }
    }
}
