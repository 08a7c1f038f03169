/*
 * Shows one treasure's row. Init fills the row only when the treasure's level is non-zero, and
 * returns the bonus percent (0 when not owned). Each level-up costs level + hBonus/5 stones, and
 * pressing the button spends them, raises the level, saves, and recomputes abilities. showBoolInt
 * drives the new badge: 0 means unseen, 1 means shown once, and 2 means done.
 */
using UnityEngine;
using UnityEngine.UI;

public class HihouContent : MonoBehaviour
{
	public int Init(int num)
	{
		this.hihouNumber = num;
		this.hBonus = 0;
		if (SaveData.Instance.hihouDataList[this.hihouNumber].level != 0)
		{
			HihouMaster hihouMaster = CommonCanvas.s_CommonCanvas.hihouMasterTable.All[this.hihouNumber];
			this.hihouImage.sprite = CommonCanvas.s_CommonCanvas.hihouImageList[this.hihouNumber];
			this.hihouNameText.text = hihouMaster.NameList[CommonCanvas.LOCALIZE_NUMBER];
			this.levelText.text = "Lv." + SaveData.Instance.hihouDataList[this.hihouNumber].level.ToString();
			// For example, Amount 5, AmountRate 2, level 3 and TextAmount 0 give 5 + 6 + 0 = 11.
			float amount = hihouMaster.Amount + hihouMaster.AmountRate * SaveData.Instance.hihouDataList[this.hihouNumber].level + CommonCanvas.s_CommonCanvas.abilityMasterTable.All[hihouMaster.AbilityNumber].TextAmount;
			// The bonus is turned into a whole percent and truncated; for example, HihouBonus 0.5
			// at level 3 gives 150.
			this.hBonus = (int)(hihouMaster.HihouBonus * SaveData.Instance.hihouDataList[this.hihouNumber].level * 100f);
			this.hihouBonusText.text = this.hihouBonusStringList[CommonCanvas.LOCALIZE_NUMBER] + this.hBonus + "%";
			string tani = CommonCanvas.s_CommonCanvas.abilityMasterTable.All[hihouMaster.AbilityNumber].Tani;
			this.abilityText.text = CommonCanvas.s_CommonCanvas.abilityMasterTable.All[hihouMaster.AbilityNumber].NameList[CommonCanvas.LOCALIZE_NUMBER] + amount + tani;
			this.CheckLevelUpButton();
			base.gameObject.SetActive(true);
			// SetNewImage runs 0.01 s later through Invoke, so it reads activeInHierarchy as it
			// stands then rather than during this call.
			base.Invoke("SetNewImage", 0.01f);
		}
		else
		{
			base.gameObject.SetActive(false);
		}
		// Returns 0 for a treasure that is not owned.
		return this.hBonus;
	}

	public void SetNewImage()
	{
		// An unseen treasure whose row is visible moves to state 1 and shows its own badge while
		// clearing footer tab 4. If the row is hidden, only tab 4 is lit.
		if (SaveData.Instance.hihouDataList[this.hihouNumber].showBoolInt == 0)
		{
			if (base.gameObject.activeInHierarchy)
			{
				CommonCanvas.s_CommonCanvas.footerPanel.ShowNewImage(4, false);
				SaveData.Instance.hihouDataList[this.hihouNumber].showBoolInt = 1;
				this.newImage.gameObject.SetActive(true);
			}
			else
			{
				CommonCanvas.s_CommonCanvas.footerPanel.ShowNewImage(4, true);
			}
		}
		else if (SaveData.Instance.hihouDataList[this.hihouNumber].showBoolInt == 1 && !base.gameObject.activeInHierarchy)
		{
			SaveData.Instance.hihouDataList[this.hihouNumber].showBoolInt = 2;
			this.newImage.gameObject.SetActive(false);
		}
		else if (SaveData.Instance.hihouDataList[this.hihouNumber].showBoolInt == 2)
		{
			this.newImage.gameObject.SetActive(false);
		}
	}

	public void CheckLevelUpButton()
	{
		// Integer division is used. For example, level 3 with hBonus 150 costs 3 + 30 = 33 stones.
		int needStone = SaveData.Instance.hihouDataList[this.hihouNumber].level + this.hBonus / 5;
		this.needAmountText.text = needStone.ToString();
		if (needStone > SaveData.Instance.stone)
		{
			this.thisButton.interactable = false;
		}
		else
		{
			this.thisButton.interactable = true;
		}
	}

	public void PressLevelUpButton()
	{
		SoundManager.Instance.PlaySE(6);
		SaveData.Instance.hihouDataList[this.hihouNumber].showBoolInt = 2;
		this.newImage.gameObject.SetActive(false);
		this.thisButton.interactable = false;
		// Uses the same formula as CheckLevelUpButton with the level before the increment and the
		// hBonus from the last Init.
		SaveData.Instance.stone -= SaveData.Instance.hihouDataList[this.hihouNumber].level + this.hBonus / 5;
		SaveData.Instance.hihouDataList[this.hihouNumber].level++;
		// The new stone count and level are saved before the totals are recomputed and the footer
		// is refreshed.
		SaveData.Instance.Save();
		Ability.SetTotalAbility();
		CommonCanvas.s_CommonCanvas.footerPanel.Koushin();
	}

	public Button thisButton;

	public Image hihouImage;

	public Image newImage;

	public Text hihouNameText;

	public Text levelText;

	public Text abilityText;

	public Text hihouBonusText;

	public Text needAmountText;

	private int hihouNumber;

	private int hBonus;

	private string[] hihouBonusStringList = new string[]
	{
		"秘宝ボーナス +",
		"Benefit of Treasures +",
		"珍宝效益 +",
		"비보의 혜택 +"
	};
}
