/*
 * Shows one friend's row in the friend list. Init reads the friend's master entry and save data by
 * index, runs ContentCheck to work out whether a level-up is affordable, shows the DPS scaled by
 * speed, and returns that scaled damage. The level-up button hands off to characters.FriendLevelUp
 * and then Koushin re-initialises every footer menu. The on/off button flips the saved flag and
 * keeps the matching image on the main panel in step. SetFriendRareFrame is static so FriendImage
 * can reuse it to pick a frame from the kyoka level.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendContent : MonoBehaviour
{
	public DamageSet Init(int num)
	{
		this.friendNum = num;
		FriendMaster friendMaster = CommonCanvas.s_CommonCanvas.friendMasterTable.All[this.friendNum];
		this.ContentCheck();
		// The on/off state is synced only for owned friends (level not 0); for level-0 friends
		// ContentCheck keeps the button hidden.
		if (SaveData.Instance.friendDataList[this.friendNum].friendLevel != 0)
		{
			this.CheckOnOffButton();
		}
		this.nameText.text = friendMaster.NameList[CommonCanvas.LOCALIZE_NUMBER];
		this.levelText.text = "Lv." + SaveData.Instance.friendDataList[this.friendNum].friendLevel;
		DamageSet d = CommonCanvas.s_CommonCanvas.characters.CalcFriendDamage(num);
		// speedRate is 1 - 1/Speed and is passed negated to CalcBairitu. For example, Speed 2
		// gives 0.5, so -0.5 is passed; Speed 1 gives 0.
		float speedRate = 1f - 1f / friendMaster.Speed;
		DamageSet damageSet = DamageCalcMaster.CalcBairitu(d, -speedRate);
		this.damageText.text = DamageCalcMaster.CalcTani(damageSet);
		// Friend sprites start three entries into friendImageList, so friend 0 uses entry 3;
		// FriendImage.Init uses the same offset.
		this.friendImage.sprite = CommonCanvas.s_CommonCanvas.friendImageList[num + 3];
		this.zokuseiImage.sprite = CommonCanvas.s_CommonCanvas.zokuseiImageList[friendMaster.ZokuseiNumber];
		FriendContent.SetFriendRareFrame(SaveData.Instance.friendDataList[this.friendNum].kyokaLevel, this.rareFrameImage);
		this.skillText.text = CommonCanvas.s_CommonCanvas.abilityMasterTable.All[friendMaster.SkillNumber].NameList[CommonCanvas.LOCALIZE_NUMBER] + (friendMaster.skillPower + CommonCanvas.s_CommonCanvas.abilityMasterTable.All[friendMaster.SkillNumber].TextAmount);
		float skillUpCount = CommonCanvas.s_CommonCanvas.friendMasterTable.All[this.friendNum].SkillUpCount;
		// The bar fills by level modulo SkillUpCount. For example, level 7 with a count of 5 gives
		// 2/5 = 0.4, and at an exact multiple the bar drops to 0.
		this.skillBar.localScale = new Vector3(SaveData.Instance.friendDataList[this.friendNum].friendLevel % skillUpCount / skillUpCount, 1f, 1f);
		base.gameObject.SetActive(true);
		// Returns the same speed-adjusted damage that is shown in damageText.
		return damageSet;
	}

	public void PressLevelUpButton()
	{
		SoundManager.Instance.PlaySE(6);
		// The footer's tab-1 badge is cleared only if this row's badge was showing; the row's own
		// badge is reset when Koushin leads back into ContentCheck.
		if (this.newImage.gameObject.activeInHierarchy)
		{
			CommonCanvas.s_CommonCanvas.footerPanel.ShowNewImage(1, false);
		}
		CommonCanvas.s_CommonCanvas.characters.FriendLevelUp(this.friendNum);
		CommonCanvas.s_CommonCanvas.footerPanel.Koushin();
	}

	public void PressFriendImage()
	{
		CommonCanvas.s_CommonCanvas.dialogPanel.OpenFriendStatusPanel(this.friendNum);
	}

	public void ContentCheck()
	{
		// CheckFriendLevelUp has to run first, because it fills this friend's entry in
		// friendLevelUpContentList, which every read below depends on.
		CommonCanvas.s_CommonCanvas.characters.CheckFriendLevelUp(this.friendNum);
		this.needGoldText.text = DamageCalcMaster.CalcTani(CommonCanvas.s_CommonCanvas.characters.friendLevelUpContentList[this.friendNum].totalNeedGold);
		if (CommonCanvas.s_CommonCanvas.characters.friendLevelUpContentList[this.friendNum].isEnableLevelUp)
		{
			// An affordable level-0 friend is in the unlock state: it gets a badge on the row and
			// on footer tab 1, and its on/off button stays hidden because the friend is not owned
			// yet.
			if (0 == SaveData.Instance.friendDataList[this.friendNum].friendLevel)
			{
				this.newImage.gameObject.SetActive(true);
				CommonCanvas.s_CommonCanvas.footerPanel.ShowNewImage(1, true);
				this.onOffButton.gameObject.SetActive(false);
			}
			else
			{
				this.newImage.gameObject.SetActive(false);
				this.onOffButton.gameObject.SetActive(true);
			}
			this.levelUpButton.interactable = true;
			this.upLevelText.text = this.levelUpStringList[CommonCanvas.LOCALIZE_NUMBER] + CommonCanvas.s_CommonCanvas.characters.friendLevelUpContentList[this.friendNum].levelCount;
		}
		else
		{
			// Every level-0 row writes the shared tab-1 badge, so the value written by the last
			// such row to be checked is the one that remains.
			if (0 == SaveData.Instance.friendDataList[this.friendNum].friendLevel)
			{
				this.newImage.gameObject.SetActive(false);
				CommonCanvas.s_CommonCanvas.footerPanel.ShowNewImage(1, false);
				this.onOffButton.gameObject.SetActive(false);
			}
			else
			{
				this.newImage.gameObject.SetActive(false);
				this.onOffButton.gameObject.SetActive(true);
			}
			this.levelUpButton.interactable = false;
			// When no level-up is affordable, the label shows a multiplier of 1.
			this.upLevelText.text = this.levelUpStringList[CommonCanvas.LOCALIZE_NUMBER] + 1;
		}
		DamageSet d = CommonCanvas.s_CommonCanvas.characters.friendLevelUpContentList[this.friendNum].nowAddDamage;
		// Uses the same speed adjustment as Init, so the "+DPS" preview is on the same scale as
		// the displayed DPS.
		float speedRate = 1f - 1f / CommonCanvas.s_CommonCanvas.friendMasterTable.All[this.friendNum].Speed;
		DamageSet damageSet = DamageCalcMaster.CalcBairitu(d, -speedRate);
		this.upDamageText.text = "+" + DamageCalcMaster.CalcTani(damageSet) + " DPS";
	}

	public void PressOnOffButton()
	{
		// Any non-zero flag becomes 0 and 0 becomes 1; CheckOnOffButton then applies the new
		// state.
		if (SaveData.Instance.friendDataList[this.friendNum].isEnableBoolInt != 0)
		{
			SaveData.Instance.friendDataList[this.friendNum].isEnableBoolInt = 0;
		}
		else
		{
			SaveData.Instance.friendDataList[this.friendNum].isEnableBoolInt = 1;
		}
		this.CheckOnOffButton();
	}

	private void CheckOnOffButton()
	{
		// A non-zero flag is normalised to 1, the off overlay is shown, the label reads "OFF", and
		// FriendOnOff(1) hides this friend's image on the main panel.
		if (SaveData.Instance.friendDataList[this.friendNum].isEnableBoolInt != 0)
		{
			SaveData.Instance.friendDataList[this.friendNum].isEnableBoolInt = 1;
			this.offImageObject.SetActive(true);
			this.onOffText.text = "OFF";
			CommonCanvas.s_CommonCanvas.mainPanel.friendImageObjectList[this.friendNum].FriendOnOff(1);
		}
		else
		{
			SaveData.Instance.friendDataList[this.friendNum].isEnableBoolInt = 0;
			this.offImageObject.SetActive(false);
			this.onOffText.text = "ON";
			CommonCanvas.s_CommonCanvas.mainPanel.friendImageObjectList[this.friendNum].FriendOnOff(0);
		}
	}

	/// <summary>
	/// Picks the frame from the kyoka level: below 20 gives 0, 20–49 gives 1, 50–99 gives 2, and
	/// 100 or more gives 3. For example, 50 gives frame 2, and negative values fall into frame 0.
	/// </summary>
	public static void SetFriendRareFrame(int kLevel, Image s)
	{
		if (kLevel < 20)
		{
			s.sprite = CommonCanvas.s_CommonCanvas.rareFrameImageList[0];
		}
		else if (kLevel >= 20 && kLevel < 50)
		{
			s.sprite = CommonCanvas.s_CommonCanvas.rareFrameImageList[1];
		}
		else if (kLevel >= 50 && kLevel < 100)
		{
			s.sprite = CommonCanvas.s_CommonCanvas.rareFrameImageList[2];
		}
		else
		{
			s.sprite = CommonCanvas.s_CommonCanvas.rareFrameImageList[3];
		}
	}

	public Text nameText;

	public Text levelText;

	public Text damageText;

	public Text skillText;

	public Text needGoldText;

	public Text upLevelText;

	public Text upDamageText;

	public Text onOffText;

	public Button levelUpButton;

	public Button onOffButton;

	public Image newImage;

	public Image rareFrameImage;

	public Image zokuseiImage;

	public Image friendImage;

	public Transform skillBar;

	public GameObject offImageObject;

	/// <summary>
	/// Indexed by LOCALIZE_NUMBER and holds four entries; the level count is appended after "x".
	/// </summary>
	private string[] levelUpStringList = new string[]
	{
		"レベルアップ x",
		"LEVEL UP x",
		"LEVEL UP x",
		"레벨 업 x"
	};

	/// <summary>
	/// Index shared by friendMasterTable.All, friendDataList, friendLevelUpContentList and the main
	/// panel's friendImageObjectList.
	/// </summary>
	private int friendNum;
}
