/*
 * Fills the treasure tab. The first Init caches one HihouContent per child. Each Init sums the
 * percent returned by every entry into leftString and counts owned treasures to size the list.
 * SetHeader then prices the next draw and gates the get button. PressHihouGetButton spends the
 * price stored by the latest SetHeader and opens the draw dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FooterMenu4 : FooterMenuParent
{
    public Transform contentParent;
    public Text getHihouAmountText;
    public Text needStoneText;
    public Button getButton;

    [HideInInspector] public HihouContent[] hihouContentList;

    private bool isFirstInited;
    private List<int> miGetHihouNumList;
    private int getNeedStoneAmount;
    private string[] footerTopStringList = new string[] {"ボーナス合計", "Benefit of Treasures","珍宝效益","비보의 혜택" };


    public override void Init(int num)
    {
        if (!isFirstInited)
        {
            hihouContentList = new HihouContent[contentParent.childCount];

            int i = 0;
            foreach (Transform tran in contentParent.transform)
            {
                hihouContentList[i] = tran.GetComponent<HihouContent>();
                i++;
            }
            rightString = footerTopStringList[CommonCanvas.LOCALIZE_NUMBER];
            isFirstInited = true;
        }
        int content = 0;
        int percent = 0;
        for (int i = 0;i < hihouContentList.Length;i++)
        {
            // Each entry's Init returns its bonus percent, which is added whether or not the
            // treasure is owned.
            percent += hihouContentList[i].Init(i);
            if(SavableSingleton<SaveData>.Instance.hihouDataList[i].level != 0)
            {
                content++;
            }
            else
            {

            }
        }

        // SetHeader must run before the button is pressed, since it stores getNeedStoneAmount.
        SetHeader();

        leftString = percent + "%";

        SetParentHeight(content);


        base.Init(num);
    }

    public void PressHihouGetButton()
    {
        SoundManager.Instance.PlayLongSE(0);
        // This deducts the price from the latest SetHeader, not a fresh one.
        SavableSingleton<SaveData>.Instance.stone -= getNeedStoneAmount;
        CommonCanvas.s_CommonCanvas.dialogPanel.OpenHihouGetPanel();
    }

    private void SetHeader()
    {
        // Unowned indices are rebuilt here on each call from the master table length.
        miGetHihouNumList = new List<int>();
        int gottenAmount = 0;
        for(int i = 0;i < CommonCanvas.s_CommonCanvas.hihouMasterTable.All.Count;i++)
        {
            if(SavableSingleton<SaveData>.Instance.hihouDataList[i].level == 0)
            {
                miGetHihouNumList.Add(i);
            }
            else
            {
                gottenAmount++;
            }
        }

        int allCount = CommonCanvas.s_CommonCanvas.hihouMasterTable.All.Count;
        int gotCount = allCount - miGetHihouNumList.Count;
        // The price is owned² + 1: 0 owned costs 1, and 3 owned costs 10.
        getNeedStoneAmount = gotCount * gotCount + 1;


        getHihouAmountText.text = gottenAmount + "/" + allCount;

        // The button is hidden once everything is owned, and otherwise is enabled only while
        // stones cover the price.
        if (miGetHihouNumList.Count == 0)
        {
            getButton.gameObject.SetActive(false);
        }
        else
        {
            getButton.gameObject.SetActive(true);

            needStoneText.text = getNeedStoneAmount.ToString();

            if (SavableSingleton<SaveData>.Instance.stone >= getNeedStoneAmount)
            {
                getButton.interactable = true;
            }
            else
            {
                getButton.interactable = false;
            }
        }
    }

    /// <summary>
    /// Up to two entries keep the current size. Otherwise height is 85 * c + 95, so 5 entries give
    /// 520.
    /// </summary>
    private void SetParentHeight(int c)
    {
        Vector2 size = contentParent.GetComponent<RectTransform>().sizeDelta;

        if (c <= 2)
        {
            contentParent.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x, size.y);
        }
        else
        {
            contentParent.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x, 85 * c + 95);
        }
    }
}
