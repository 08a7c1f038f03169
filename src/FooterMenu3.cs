/*
 * Builds the hunt tab, which holds two piece lists, regular bosses and area bosses, with buttons
 * to switch between them. The first Init caches the entries from each parent's children and opens
 * the boss list. Each Init refreshes every entry, counts those holding pieces to size both lists,
 * and rebuilds the header. The header sums pieces from both lists against the master table counts;
 * once the total reaches 100, the area-boss button is unlocked and isAreaBossKakeraEnabled is set
 * to 1 in the save data.
 */
using UnityEngine;
using UnityEngine.UI;

public class FooterMenu3 : FooterMenuParent
{
    public Transform bossContentParent;
    public Transform areaBossContentParent;
    public Transform kakeraBar;
    public Button bossButton;
    public Button areaBossButton;
    public Text bossGetAmountText;
    public Text areaBossGetAmountText;
    public Text totalKakeraAmountText;


    /// <summary>
    /// These are filled from child order on the first Init and indexed the same way as
    /// bossKakeraList and areaBossKakeraList.
    /// </summary>
    [HideInInspector] public BossKakeraContent[] bossKakeraContentList;
    [HideInInspector] public AreaBossKakeraContent[] areaBossKakeraContentList;

    private bool isFirstInited;
    private static Color selectColor = new Color32(204,168,18,255);
    private static Color darkColor = new Color32(50,50,50,255);
    private string[] bossStringList = new string[] { "ボス ", "BOSS ", "BOSS ", "보스 " };
    private string[] areaBossStringList = new string[] { "エリアボス ", "Area BOSS ", "区域BOSS ", "영역보스 " };
    private string[] bossKakeraStringList = new string[] { "ボスのかけら ", "BOSS pieces ", "BOSS的碎片 ", "보스 파편 " };

    public override void Init(int num)
    {
        if (!isFirstInited)
        {
            bossKakeraContentList = new BossKakeraContent[bossContentParent.childCount];
            areaBossKakeraContentList = new AreaBossKakeraContent[areaBossContentParent.childCount];

            int i = 0;
            foreach (Transform tran in bossContentParent.transform)
            {
                bossKakeraContentList[i] = tran.GetComponent<BossKakeraContent>();
                i++;
            }

            int j = 0;
            foreach (Transform tran in areaBossContentParent.transform)
            {
                areaBossKakeraContentList[j] = tran.GetComponent<AreaBossKakeraContent>();
                j++;
            }

            // The default view shows the boss list with its button highlighted. Both footer header
            // strings stay empty for this tab.
            isFirstInited = true;
            bossContentParent.parent.gameObject.SetActive(true);
            areaBossContentParent.parent.gameObject.SetActive(false);
            bossButton.GetComponent<Image>().color = selectColor;
            areaBossButton.GetComponent<Image>().color = darkColor;
            leftString = string.Empty;
            rightString = string.Empty;
        }

        int bossKakeraCount = 0;
        for (int i = 0;i < bossKakeraContentList.Length;i++)
        {
            // Each entry hides itself when it holds no pieces, so only the count is tracked here.
            bossKakeraContentList[i].Init(i);
            if(SavableSingleton<SaveData>.Instance.bossKakeraList[i].kakera != 0)
            {
                bossKakeraCount++;
            }
        }

        int areaBossKakeraCount = 0;
        for (int i = 0; i < areaBossKakeraContentList.Length; i++)
        {
            areaBossKakeraContentList[i].Init(i);
            if (SavableSingleton<SaveData>.Instance.areaBossKakeraList[i].kakera != 0)
            {
                areaBossKakeraCount++;
            }
        }


        // This has to run before the lists are sized, and base.Init goes last so that everything
        // is filled before the tab becomes visible.
        SetHeader();
        SetParentHeight(bossContentParent, bossKakeraCount);
        SetParentHeight(areaBossContentParent, areaBossKakeraCount);

        base.Init(num);
    }

    private void SetHeader()
    {
        int bossAmount = 0;
        int areaBossAmount = 0;
        int kakeraAmount = 0;

        // These loops run over the master table lengths, while Init loops over the child entry
        // counts.
        for (int i = 0;i < CommonCanvas.s_CommonCanvas.enemyMasterTable.All.Count;i++)
        {
            if(SavableSingleton<SaveData>.Instance.bossKakeraList[i].kakera != 0)
            {
                bossAmount += 1;
                kakeraAmount += SavableSingleton<SaveData>.Instance.bossKakeraList[i].kakera;
            }
        }

        bossGetAmountText.text = bossStringList[CommonCanvas.LOCALIZE_NUMBER] + bossAmount + "/" + CommonCanvas.s_CommonCanvas.enemyMasterTable.All.Count;

        for (int i = 0; i < CommonCanvas.s_CommonCanvas.bossMasterTable.All.Count; i++)
        {
            if (SavableSingleton<SaveData>.Instance.areaBossKakeraList[i].kakera != 0)
            {
                areaBossAmount += 1;
                kakeraAmount += SavableSingleton<SaveData>.Instance.areaBossKakeraList[i].kakera;
            }
        }

        areaBossGetAmountText.text = areaBossStringList[CommonCanvas.LOCALIZE_NUMBER]  + areaBossAmount + "/" + CommonCanvas.s_CommonCanvas.bossMasterTable.All.Count;

        // Below 100 total pieces, the bar scales to kakeraAmount / 100, so 37 pieces gives 0.37.
        // The float cast keeps this from being integer division, which would give 0. The area-boss
        // tab stays locked.
        if(kakeraAmount < 100)
        {
            totalKakeraAmountText.text = bossKakeraStringList[CommonCanvas.LOCALIZE_NUMBER] + kakeraAmount + "/100";
            areaBossButton.interactable = false;
            kakeraBar.localScale = new Vector3((float)kakeraAmount / 100, 1, 1); 
        }
        else
        {
            // At 100 or more, the flag is written, the count is shown without a cap, and the bar
            // is full. This code never resets the flag to 0.
            SavableSingleton<SaveData>.Instance.isAreaBossKakeraEnabled = 1;
            totalKakeraAmountText.text = bossKakeraStringList[CommonCanvas.LOCALIZE_NUMBER] + kakeraAmount;
            areaBossButton.interactable = true;
            kakeraBar.localScale = new Vector3(1, 1, 1);
        }
    }

    public void PressBossButton()
    {
        SoundManager.Instance.PlaySE(0);
        bossContentParent.parent.gameObject.SetActive(true);
        areaBossContentParent.parent.gameObject.SetActive(false);
        bossButton.GetComponent<Image>().color = selectColor;
        areaBossButton.GetComponent<Image>().color = darkColor;
    }

    public void PressAreaBossButton()
    {
        SoundManager.Instance.PlaySE(0);
        bossContentParent.parent.gameObject.SetActive(false);
        areaBossContentParent.parent.gameObject.SetActive(true);
        bossButton.GetComponent<Image>().color = darkColor;
        areaBossButton.GetComponent<Image>().color = selectColor;
    }

    /// <summary>
    /// c entries become rows of three: (c - 1) / 3 + 1, so 7 entries give 3 rows.
    /// </summary>
    private void SetParentHeight(Transform t, int c)
    {
        Vector2 size = t.GetComponent<RectTransform>().sizeDelta;

        // For c = 0, C# truncates -1 / 3 to 0, giving 1 row, so the size is kept.
        c = (c - 1) / 3 + 1;

        if (c <= 1)
        {
            t.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x, size.y);
        }
        else
        {
            // More than one row sets height to 165 * rows + 175, so 3 rows give 670.
            t.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x, 165 * c + 175);
        }
    }

}
