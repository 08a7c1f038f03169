/*
 * Fills the friend tab. The first Init caches one FriendContent per child of contentParent in
 * child order. Each Init then sums the damage of friends whose saved level is nonzero, hides the
 * rest, reveals one more slot and sizes the scroll content to fit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FooterMenu1 : FooterMenuParent
{
    public Transform contentParent;
    [HideInInspector]public FriendContent[] friendContentList;

    private bool isFirstInited;
    private string[] footerTopStringList = new string[] {"合計DPS","Total DPS","总量 DPS", "총 DPS"};

    public override void Init(int num)
    {
        if (!isFirstInited)
        {
            // Child order defines the index matched against friendDataList, so the children and
            // the save list must stay aligned.
            friendContentList = new FriendContent[contentParent.childCount];

            int i = 0;
            foreach (Transform tran in contentParent.transform)
            {
                friendContentList[i] = tran.GetComponent<FriendContent>();
                i++;
            }
            leftString = footerTopStringList[CommonCanvas.LOCALIZE_NUMBER];
            isFirstInited = true;
        }
        int count = 0;
        DamageSet set = new DamageSet();
        for(int i = 0;i < friendContentList.Length;i++)
        {
            if(SavableSingleton<SaveData>.Instance.friendDataList[i].friendLevel != 0)
            {
                // Only owned friends add damage; CalcTani later turns the total into the right
                // header text.
                set = DamageCalcMaster.CalcPlus(set, friendContentList[i].Init(i));
                count++;
            }
            else
            {
                friendContentList[i].gameObject.SetActive(false);
            }
        }
        rightString = DamageCalcMaster.CalcTani(set);
        // This clamps to the last slot, so owning every friend does not index past the array.
        count = Math.Min(count, friendContentList.Length - 1);

        // If owned friends fill the first count slots, this shows the slot right after them; its
        // returned damage is not added.
        friendContentList[count].Init(count);

        SetParentHeight(count + 1);

        base.Init(num);
    }

    private void SetParentHeight(int c)
    {
        Vector2 size = contentParent.GetComponent<RectTransform>().sizeDelta;

        // Up to two rows use a fixed position and height of 355. Beyond that, height is 85 * c +
        // 95, so 4 rows give 435.
        if (c <= 2)
        {
            contentParent.GetComponent<RectTransform>().localPosition = new Vector3(0, 177, 0);
            contentParent.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x, 355);
        }
        else
        {
            contentParent.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x, 85 * c + 95);
        }
    }
}
