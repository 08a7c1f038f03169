/*
 * Shows one regular boss's collected pieces as an entry in the hunt tab. Init hides the entry when
 * bossKakeraList holds zero pieces at that index; otherwise it fills name, ability bonus and count
 * from the enemy and ability master tables. A delayed SetNewImage then steps the per-boss
 * showBoolInt flag to drive the new badges. PressSelf opens the boss status panel when versus mode
 * is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossKakeraContent : MonoBehaviour
{
    public Text bossNameText;
    public Text kakeraAmountText;
    public Text abilityText;
    public Image newImage;
    public Image bossImage;

    private bool isGotImage;
    private int bossNumber;


    /// <summary>
    /// num indexes bossKakeraList, enemyMasterTable.All and the Boss sprite folder alike.
    /// </summary>
    public void Init(int num)
    {
        bossNumber = num;
        if (SavableSingleton<SaveData>.Instance.bossKakeraList[num].kakera == 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            EnemyMaster bossMaster = CommonCanvas.s_CommonCanvas.enemyMasterTable.All[num];
            bossNameText.text = bossMaster.NameList_Boss[CommonCanvas.LOCALIZE_NUMBER];

            // AbilityAmount, plus AbilityAmount / 10 for each piece, plus the ability's
            // TextAmount. For example, 50 with 4 pieces and TextAmount 0 gives 50 + 5 * 4 = 70.
            float amount = bossMaster.AbilityAmount + bossMaster.AbilityAmount / 10 * SavableSingleton<SaveData>.Instance.bossKakeraList[num].kakera + CommonCanvas.s_CommonCanvas.abilityMasterTable.All[bossMaster.AbilityNumber].TextAmount;
            string tani = CommonCanvas.s_CommonCanvas.abilityMasterTable.All[bossMaster.AbilityNumber].Tani;
            abilityText.text = CommonCanvas.s_CommonCanvas.abilityMasterTable.All[bossMaster.AbilityNumber].NameList[CommonCanvas.LOCALIZE_NUMBER] + amount + tani;

            kakeraAmountText.text = "x " + SavableSingleton<SaveData>.Instance.bossKakeraList[num].kakera;

            // The sprite loads only on the first Init that finds pieces, and is reused after that.
            if (!isGotImage)
            {
                isGotImage = true;
                bossImage.sprite = Resources.Load<Sprite>("Boss/" + num);
            }
            
            // The delay runs SetNewImage after activation and after the caller finishes, so
            // activeInHierarchy reflects whether the hunt tab is showing.
            Invoke("SetNewImage", 0.01f);
            gameObject.SetActive(true);
        }
    }

    public void SetNewImage()
    {
        // Flag 0 with a visible entry clears footer badge 3, records 1 and shows the entry badge.
        // Flag 0 while hidden keeps the footer badge lit. Flag 1 while hidden becomes 2, and 2
        // keeps the badge hidden.
        if (SavableSingleton<SaveData>.Instance.bossKakeraList[bossNumber].showBoolInt == 0)
        {
            //狩りタブが開いている場合--→消して、開いていないの状態にする
            if (gameObject.activeInHierarchy)
            {
                CommonCanvas.s_CommonCanvas.footerPanel.ShowNewImage(3, false);
                SavableSingleton<SaveData>.Instance.bossKakeraList[bossNumber].showBoolInt = 1;
                newImage.gameObject.SetActive(true);
            }
            //狩りタブが開いていない場合--→出したままにする
            else
            {
                CommonCanvas.s_CommonCanvas.footerPanel.ShowNewImage(3, true);
            }
        }
        else if (SavableSingleton<SaveData>.Instance.bossKakeraList[bossNumber].showBoolInt == 1 && !gameObject.activeInHierarchy)
        {
            SavableSingleton<SaveData>.Instance.bossKakeraList[bossNumber].showBoolInt = 2;
            newImage.gameObject.SetActive(false);
        }
        else if(SavableSingleton<SaveData>.Instance.bossKakeraList[bossNumber].showBoolInt == 2)
        {
            newImage.gameObject.SetActive(false);
        }
    }

    public void PressSelf()
    {
        if(SavableSingleton<SaveData>.Instance.isTaisenEnableBoolInt != 0)
        {
            SoundManager.Instance.PlaySE(0);
            GameObject bossStatusPanel = Instantiate(Resources.Load<GameObject>("Effect/BossStatusPrefab"), CommonCanvas.s_CommonCanvas.transform);

            // The plain index is passed here; the area-boss entry adds 100 instead.
            bossStatusPanel.GetComponent<BossStatusPrefab>().Init(false,bossNumber, SavableSingleton<SaveData>.Instance.bossKakeraList[bossNumber].kakera);

        }
    }
}
