/*
 * Fills the hero tab of the footer. The hero content, every skill entry and the level step label
 * are refreshed, and the rebirth button is gated on a boss win flag. The base Init shows the tab
 * only if it is the open one.
 */
using UnityEngine;
using UnityEngine.UI;

public class FooterMenu0 : FooterMenuParent
{
    public HeroContent heroContent;
    public SkillContent[] skillContentList;
    public GameObject SelectLevelPanel;
    public Text selectLevelButtonText;
    public GameObject tenseiContent;
    public Button tenseiButton;

    private int menuNum;
    private string[] footerTopStringList = new string[] {"タップダメージ","Tap damage","点击损害","탭 데미지"};

    public override void Init(int num)
    {
        menuNum = num;
        // leftString takes whatever text heroContent.Init returns, and rightString takes the
        // localized tap damage label.
        leftString = heroContent.Init();
        rightString = footerTopStringList[CommonCanvas.LOCALIZE_NUMBER];

        for (int i = 0;i < skillContentList.Length;i++)
        {
            skillContentList[i].Init(i);
        }
        SetSelectLevelText();

        tenseiContent.gameObject.SetActive(true);

        // Rebirth can only be pressed once bossWinList[3] is nonzero.
        if(SavableSingleton<SaveData>.Instance.bossWinList[3]==0)
        {
            tenseiButton.interactable = false;
        }
        else
        {
            tenseiButton.interactable = true;
        }

        base.Init(num);
    }

    public void PressOpenSelectLevelButton()
    {
        SoundManager.Instance.PlaySE(0);
        SelectLevelPanel.SetActive(!SelectLevelPanel.activeInHierarchy);
    }

    /// <summary>
    /// The chosen step is saved first, so the Init re-run below rebuilds the hero and skill entries
    /// with the new step.
    /// </summary>
    public void PressSelectLevelButton(int upLevel)
    {
        SoundManager.Instance.PlaySE(0);
        SavableSingleton<SaveData>.Instance.levelUpTani = upLevel;
        SetSelectLevelText();
        SelectLevelPanel.SetActive(!SelectLevelPanel.activeInHierarchy);
        Init(menuNum);
    }

    private void SetSelectLevelText()
    {
        // levelUpTani values below 102 display as levelUpTani - 1, with 0 shown as 1. So 1 gives
        // "Lv x1", 11 gives "Lv x10", and 102 or more shows MAX.
        if(SavableSingleton<SaveData>.Instance.levelUpTani < 102)
        {
            int amount = SavableSingleton<SaveData>.Instance.levelUpTani - 1;
            if (amount == 0)
            {
                amount = 1;
            }
            selectLevelButtonText.text = "Lv x" + amount;
        }
        else
        {
            selectLevelButtonText.text = "Lv xMAX";
        }
    }
}
