/*
 * Fills the game's dialog panels from save data and master tables and shows them. Some Open
 * methods also change SaveData: a boss win adds one fragment, and a treasure get sets one unowned
 * treasure to level 1. Each of these then calls Ability.SetTotalAbility, saves and refreshes the
 * footer through footerPanel.Koushin, in that order. Rebirth (tensei) turns the stages cleared,
 * the sum of stageNumberList, into one stone per ten. It then resets hero, friends, gold and
 * stages, saves, refreshes the UI and loads Map0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Dialogs on the canvas; each Open method fills its child panel and shows it, and each panel is
/// closed by its own SelfScript.SelfClose.
/// </summary>
public class DialogPanel : MonoBehaviour
{
    public ShopPanel shopPanel;

    // 英雄ステータス
    public GameObject heroStatusPanel;
    public Text heroNameText;
    public Text heroLevelText;
    public Text heroDamageText;
    public Text heroNeedGoldText;

    // 配下ステータス
    public GameObject friendStatusPanel;
    public Text friendNameText;
    public Text friendLevelText;
    public Text friendDamageText;
    public Text friendSkillText;
    public Image friendZokuseiImage;

    // エリアボス撃破
    public GameObject bossWinPanel;
    public Text bossWinNameText;
    public Text bossWinTimeText;

    // 秘宝獲得
    public GameObject hihouGetPanel;
    public Text hihouGetNameText;
    public Image hihouGetImage;

    // 転生
    public GameObject tenseiPanel;
    public Text tenseiStoneText;

    /// <summary>
    /// Indexed by CommonCanvas.LOCALIZE_NUMBER, so that number must stay within 0 to 3.
    /// </summary>
    private string[] clearTimeStringList = new string[] { "撃破タイム ", "Clear time ", "通关时间 ", "클리어 타임 " };

    public void OpenHeroStatusPanel()
    {
        SoundManager.Instance.PlaySE(0);
        CommonCanvas.s_CommonCanvas.characters.CheckHeroLevelUp();
        heroNameText.text = SavableSingleton<SaveData>.Instance.heroName;
        heroLevelText.text = "Lv." + SavableSingleton<SaveData>.Instance.heroLevel;
        heroDamageText.text = DamageCalcMaster.CalcTani(CommonCanvas.s_CommonCanvas.characters.CalcHeroDamage());
        // 次のレベルアップに要るゴールド(HeroContentと同じ値)
        heroNeedGoldText.text = DamageCalcMaster.CalcTani(CommonCanvas.s_CommonCanvas.characters.heroLevelUpContent.totalNeedGold);
        heroStatusPanel.SetActive(true);
    }

    public void OpenFriendStatusPanel(int num)
    {
        SoundManager.Instance.PlaySE(0);
        FriendMaster friendMaster = CommonCanvas.s_CommonCanvas.friendMasterTable.All[num];
        friendNameText.text = friendMaster.NameList[CommonCanvas.LOCALIZE_NUMBER];
        friendLevelText.text = "Lv." + SavableSingleton<SaveData>.Instance.friendDataList[num].friendLevel;
        friendZokuseiImage.sprite = CommonCanvas.s_CommonCanvas.zokuseiImageList[friendMaster.ZokuseiNumber];

        // FriendContentと同じく秒間ダメージに直す
        DamageSet d = CommonCanvas.s_CommonCanvas.characters.CalcFriendDamage(num);
        // Speed 1 gives 0, Speed 2 gives 0.5 and Speed 4 gives 0.75; the negated value is passed
        // to CalcBairitu as the exponent change.
        float speedRate = 1f - 1f / friendMaster.Speed;
        friendDamageText.text = DamageCalcMaster.CalcTani(DamageCalcMaster.CalcBairitu(d, -speedRate));

        // The ability name is followed directly by the number skillPower + TextAmount, with no
        // separator or unit.
        friendSkillText.text = CommonCanvas.s_CommonCanvas.abilityMasterTable.All[friendMaster.SkillNumber].NameList[CommonCanvas.LOCALIZE_NUMBER] + (friendMaster.skillPower + CommonCanvas.s_CommonCanvas.abilityMasterTable.All[friendMaster.SkillNumber].TextAmount);
        friendStatusPanel.SetActive(true);
    }

    public void OpenBossWinPanel(int bossTableNumber, float seconds)
    {
        BossMaster bossMaster = CommonCanvas.s_CommonCanvas.bossMasterTable.All[bossTableNumber];
        bossWinNameText.text = bossMaster.NameList[CommonCanvas.LOCALIZE_NUMBER];
        // F1 keeps one decimal, so 12.36 seconds shows as "12.4s".
        bossWinTimeText.text = clearTimeStringList[CommonCanvas.LOCALIZE_NUMBER] + seconds.ToString("F1") + "s";

        // エリアボスのかけらはここでしか手に入らない
        SavableSingleton<SaveData>.Instance.areaBossKakeraList[bossTableNumber].kakera += 1;
        // Abilities are recomputed before the save and the footer refresh, so both see the new
        // fragment count.
        Ability.SetTotalAbility();
        SavableSingleton<SaveData>.Instance.Save();
        CommonCanvas.s_CommonCanvas.footerPanel.Koushin();
        bossWinPanel.SetActive(true);
    }

    public void OpenHihouGetPanel()
    {
        // まだ持っていない秘宝からランダムに選ぶ
        List<int> miGetHihouNumList = new List<int>();
        for (int i = 0; i < CommonCanvas.s_CommonCanvas.hihouMasterTable.All.Count; i++)
        {
            // Level 0 marks an unowned treasure; hihouDataList needs at least as many entries as
            // the master table.
            if (SavableSingleton<SaveData>.Instance.hihouDataList[i].level == 0)
            {
                miGetHihouNumList.Add(i);
            }
        }
        // Random.Range with ints excludes the upper bound, so any index of the list can be picked.
        // At least one treasure must be unowned, because an empty list cannot be indexed.
        int hihouNumber = miGetHihouNumList[Random.Range(0, miGetHihouNumList.Count)];
        // Level 1 makes the treasure owned, so later calls never pick it again.
        SavableSingleton<SaveData>.Instance.hihouDataList[hihouNumber].level = 1;

        hihouGetNameText.text = CommonCanvas.s_CommonCanvas.hihouMasterTable.All[hihouNumber].NameList[CommonCanvas.LOCALIZE_NUMBER];
        hihouGetImage.sprite = CommonCanvas.s_CommonCanvas.hihouImageList[hihouNumber];

        Ability.SetTotalAbility();
        SavableSingleton<SaveData>.Instance.Save();
        CommonCanvas.s_CommonCanvas.footerPanel.Koushin();
        hihouGetPanel.SetActive(true);
    }

    // FooterMenu0のtenseiButtonから呼ぶ
    public void OpenTenseiPanel()
    {
        SoundManager.Instance.PlaySE(0);
        // Integer division: 25 stages preview as 2 stones, and anything under 10 shows 0.
        tenseiStoneText.text = (GetTenseiStageCount() / 10).ToString();
        tenseiPanel.SetActive(true);
    }

    public void PressTenseiOkButton()
    {
        SoundManager.Instance.PlayLongSE(0);
        int tenseiStageCount = GetTenseiStageCount();
        // Uses the same formula as the preview, so the player gets the amount that was shown.
        int getStone = tenseiStageCount / 10;
        SavableSingleton<SaveData>.Instance.preStageStone += getStone;
        SavableSingleton<SaveData>.Instance.stone += getStone;
        SavableSingleton<SaveData>.Instance.totalDragonStone += getStone;
        // The whole stage count is added here, including the remainder under 10 that gave no
        // stone.
        SavableSingleton<SaveData>.Instance.preStageCount += tenseiStageCount;

        // 英雄、配下、ステージを初めに戻す(スキル、秘宝、装備、かけらはそのまま)
        SavableSingleton<SaveData>.Instance.heroLevel = 1;
        // The default gold is taken from a fresh SaveData, so the reset follows whatever the
        // SaveData constructor sets.
        SavableSingleton<SaveData>.Instance.goldSet = new SaveData().goldSet;
        for (int i = 0; i < SavableSingleton<SaveData>.Instance.friendDataList.Length; i++)
        {
            // Friends go back to level 0, while the hero goes back to level 1.
            SavableSingleton<SaveData>.Instance.friendDataList[i].friendLevel = 0;
        }
        for (int i = 0; i < SavableSingleton<SaveData>.Instance.stageNumberList.Length; i++)
        {
            SavableSingleton<SaveData>.Instance.stageNumberList[i] = 0;
        }
        CommonCanvas.s_CommonCanvas.skillMaster.SetSkillTaikiOff();
        SavableSingleton<SaveData>.Instance.Save();

        // These refreshes run only after the reset has been saved; the next line loads Map0 no
        // matter which map was current.
        CommonCanvas.s_CommonCanvas.characters.Init();
        Header.s_header.SetGold();
        CommonCanvas.s_CommonCanvas.footerPanel.Koushin();
        tenseiPanel.SetActive(false);
        SceneManager.LoadScene("Map0");
    }

    // 今回の転生でクリアしたステージ数
    private int GetTenseiStageCount()
    {
        // For example, stageNumberList [12, 5, 0] gives 17, which becomes 1 stone.
        int count = 0;
        for (int i = 0; i < SavableSingleton<SaveData>.Instance.stageNumberList.Length; i++)
        {
            count += SavableSingleton<SaveData>.Instance.stageNumberList[i];
        }
        return count;
    }
}
