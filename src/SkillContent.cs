/*
 * Shows one skill's row. Init sets the locked or unlocked look and whether a level-up is
 * affordable. Update polls skillMaster.skillList every frame for the active timer and the
 * cooldown, and enables the use button only when the skill is owned and neither running nor
 * waiting. Leveling up goes through skillMaster and then re-runs Init, while using a skill starts
 * it and turns on an effect object for skills 1, 3 and 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillContent : MonoBehaviour
{
	private void Awake()
	{
		// Disabled until Update finds an owned skill that is ready; Update does nothing while the
		// skill's level is 0.
		this.useButton.interactable = false;
	}

	private void Update()
	{
		if (SaveData.Instance.skillDataList[this.skillNum].skillLevel != 0)
		{
			if (CommonCanvas.s_CommonCanvas.skillMaster.skillList[this.skillNum].isUsing)
			{
				// Shows one decimal place; for example, 12.34 remaining is shown as "12.3s".
				this.useTimeText.text = string.Format("{0:f1}", CommonCanvas.s_CommonCanvas.skillMaster.skillList[this.skillNum].usingTimer) + "s";
				this.useButton.interactable = false;
			}
			else
			{
				this.useTimeText.text = string.Empty;
				if (CommonCanvas.s_CommonCanvas.skillMaster.skillList[this.skillNum].isWaiting)
				{
					this.waitLabel.gameObject.SetActive(true);
					this.useButton.interactable = false;
					// The cast truncates before the split. For example, 125.7 s gives 2 and 5,
					// shown as "02:05".
					int minute = (int)CommonCanvas.s_CommonCanvas.skillMaster.skillList[this.skillNum].waitTimer / 60;
					int second = (int)CommonCanvas.s_CommonCanvas.skillMaster.skillList[this.skillNum].waitTimer % 60;
					this.waitTimeText.text = string.Format("{0:D2}", minute) + ":" + string.Format("{0:D2}", second);
				}
				else
				{
					this.waitLabel.gameObject.SetActive(false);
					this.waitTimeText.text = string.Empty;
					this.useButton.interactable = true;
				}
			}
		}
	}

	public void Init(int num)
	{
		Skill skill = CommonCanvas.s_CommonCanvas.skillMaster.skillList[num];
		this.skillNum = num;
		this.useTimeText.text = string.Empty;
		if (SaveData.Instance.skillDataList[this.skillNum].skillLevel == 0)
		{
			this.UpLevelText.text = "Lv." + skill.unlockLevel + this.unlockStringList[CommonCanvas.LOCALIZE_NUMBER];
			this.needGoldText.text = DamageCalcMaster.CalcTani(skill.needGoldSet);
			this.lockImage.gameObject.SetActive(true);
			this.useButton.interactable = false;
			this.noSkillImage.gameObject.SetActive(true);
			// Unlocking needs both the hero level and a CalcBool check of goldSet against
			// needGoldSet. It lights footer tab 0, which the hero row shares.
			if (SaveData.Instance.heroLevel >= skill.unlockLevel && DamageCalcMaster.CalcBool(SaveData.Instance.goldSet, skill.needGoldSet))
			{
				this.newImage.gameObject.SetActive(true);
				CommonCanvas.s_CommonCanvas.footerPanel.ShowNewImage(0, true);
				this.levelUpButton.interactable = true;
			}
			else
			{
				this.newImage.gameObject.SetActive(false);
				this.levelUpButton.interactable = false;
			}
		}
		else
		{
			// At max level no cost is shown and the button is disabled.
			if (SaveData.Instance.skillDataList[this.skillNum].skillLevel >= skill.maxLevel)
			{
				this.UpLevelText.text = this.maxLevelStringList[CommonCanvas.LOCALIZE_NUMBER];
				this.needGoldText.text = string.Empty;
				this.levelUpButton.interactable = false;
			}
			else
			{
				this.UpLevelText.text = this.levelUpStringList[CommonCanvas.LOCALIZE_NUMBER];
				this.needGoldText.text = DamageCalcMaster.CalcTani(skill.needGoldSet);
				if (DamageCalcMaster.CalcBool(SaveData.Instance.goldSet, skill.needGoldSet))
				{
					this.levelUpButton.interactable = true;
				}
				else
				{
					this.levelUpButton.interactable = false;
				}
			}
			// Hides the cooldown label and clears its time at once; Update shows them again on the
			// next frame.
			this.waitLabel.gameObject.SetActive(false);
			this.waitTimeText.text = string.Empty;
			this.levelText.text = "Lv." + SaveData.Instance.skillDataList[this.skillNum].skillLevel;
			this.koukaText.text = skill.skillPower.ToString();
			this.lockImage.gameObject.SetActive(false);
			this.noSkillImage.gameObject.SetActive(false);
		}
	}

	public void PressLevelUpButton()
	{
		SoundManager.Instance.PlaySE(6);
		this.newImage.gameObject.SetActive(false);
		// Footer tab 0 is cleared on every level-up, even if the badge was not showing.
		CommonCanvas.s_CommonCanvas.footerPanel.ShowNewImage(0, false);
		CommonCanvas.s_CommonCanvas.skillMaster.SkillLevelUp(this.skillNum);
		// Init runs again so the level, cost and button reflect the level after SkillLevelUp.
		this.Init(this.skillNum);
	}

	public void PressUseButton()
	{
		SoundManager.Instance.PlaySE(9);
		// Disabled at once; Update enables it again once the skill is neither in use nor cooling
		// down.
		this.useButton.interactable = false;
		CommonCanvas.s_CommonCanvas.skillMaster.SkillUse(this.skillNum);
		// Only skills 1, 3 and 5 have an effect object to turn on here.
		if (this.skillNum == 1)
		{
			CommonCanvas.s_CommonCanvas.skillMaster.goldUpEffect.SetActive(true);
		}
		else if (this.skillNum == 3)
		{
			CommonCanvas.s_CommonCanvas.skillMaster.skill3Effect.SetActive(true);
		}
		else if (this.skillNum == 5)
		{
			CommonCanvas.s_CommonCanvas.skillMaster.skill5Effect.SetActive(true);
		}
	}

	public Text levelText;

	public Text needGoldText;

	public Text waitTimeText;

	public Text koukaText;

	public Text useTimeText;

	public Text waitLabel;

	public Text UpLevelText;

	public Button levelUpButton;

	public Button useButton;

	public Image newImage;

	public Image lockImage;

	public Image noSkillImage;

	/// <summary>
	/// Index into skillMaster.skillList and skillDataList; it is set by Init.
	/// </summary>
	[HideInInspector]
	public int skillNum;

	private string[] unlockStringList = new string[]
	{
		"アンロック",
		"UNLOCK",
		"开锁",
		"잠금 해제"
	};

	private string[] maxLevelStringList = new string[]
	{
		"最大レベル",
		"MAX",
		"MAX",
		"MAX"
	};

	private string[] levelUpStringList = new string[]
	{
		"レベルアップ",
		"LEVEL UP",
		"LEVEL UP",
		"레벨 업"
	};
}
