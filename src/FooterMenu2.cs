/*
 * Fills the equipment tab. The first Init caches one SoubiContent per child of contentParent. Each
 * Init refreshes every content and every slot, counts items with a nonzero saved level for the
 * owned/total header, and sizes the scroll content for two items per row.
 */
using UnityEngine;using UnityEngine.UI;

public class FooterMenu2 : FooterMenuParent
{
    public Transform contentParent;
    public SoubiSlot[] soubiSlotList;
    [HideInInspector] public SoubiContent[] soubiContentList;

    private bool isFirstInited;
    public static readonly Color32 selectColor = new Color32(219, 204, 32, 255);
    public static readonly Color32 soubiColor = new Color32(74, 100, 153, 255);
    public static readonly Color32 miSoubiColor = new Color32(40, 40, 40, 255);
    private string[] footerTopStringList = new string[] {"獲得装備", "Acquisition equipment","采集设备","획득 장비" };

    public override void Init(int num)
    {
        if (!isFirstInited)
        {
            soubiContentList = new SoubiContent[contentParent.childCount];

            int i = 0;
            foreach (Transform tran in contentParent.transform)
            {
                soubiContentList[i] = tran.GetComponent<SoubiContent>();
                i++;
            }
            // This is a fixed label, so it is set only once.
            rightString = footerTopStringList[CommonCanvas.LOCALIZE_NUMBER];
            isFirstInited = true;
        }
        int count = 0;
        for (int i = 0; i < soubiContentList.Length; i++)
        {
            // Every entry is initialised, owned or not; only the count depends on level.
            soubiContentList[i].Init(i);
            
            if (SavableSingleton<SaveData>.Instance.soubiDataList[i].level != 0)
            {
                count++;
            }
            else
            {
                
            }

        }

        for (int i = 0;i < soubiSlotList.Length;i++)
        {
            soubiSlotList[i].Init(i);
        }

        // The total comes from soubiMasterTable, not from the number of child entries.
        leftString = count + "/" + CommonCanvas.s_CommonCanvas.soubiMasterTable.All.Count;
        // count / 2 + count % 2 rounds up to whole rows of two, so 5 items give 3 rows.
        SetParentHeight(count / 2 + count % 2);

        base.Init(num);
    }

    private void SetParentHeight(int c)
    {
        Vector2 size = contentParent.GetComponent<RectTransform>().sizeDelta;

        // Two rows or fewer keep the current size. Otherwise height is 75 * c + 85, so 3 rows give
        // 310.
        if (c <= 2)
        {
            contentParent.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x, size.y);
        }
        else
        {
            contentParent.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x, 75 * c + 85);
        }
    }
}
