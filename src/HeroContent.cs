/*
 * Shows the hero's row: name, level, damage and level-up state. Init loads the hero's sprite sheet
 * from Resources under "Hero/" plus the avatar number, and returns the damage text it displays.
 * Update swaps portrait frames every 0.5 s through Changer. The level-up button hands off to
 * characters.HeroLevelUp and then Koushin re-initialises the footer menus.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroContent : MonoBehaviour
{
	public string Init()
	{
		// The flag is static, so only the first Init among all HeroContent instances loads
		// sprites, and they go into that instance's spList. Later Init calls do not reload while
		// the flag is true.
		if (!HeroContent.isGotHeroImage)
		{
			HeroContent.isGotHeroImage = true;
			this.spList = Resources.LoadAll<Sprite>("Hero/" + SaveData.Instance.heroAvatarNumber);
		}
		this.ContentCheck();
		this.heroNameText.text = SaveData.Instance.heroName;
		this.levelText.text = "Lv." + SaveData.Instance.heroLevel;
		this.damageText.text = DamageCalcMaster.CalcTani(CommonCanvas.s_CommonCanvas.characters.CalcHeroDamage());
		return this.damageText.text;
	}

	private void Update()
	{
		// timer starts at 1, so the first Update already passes 0.5 and shows a frame at once
		// instead of waiting half a second.
		this.timer += Time.deltaTime;
		if (this.timer > 0.5f)
		{
			this.timer = 0f;
			this.Changer();
		}
	}

	public void PressLevelUpButton()
	{
		SoundManager.Instance.PlaySE(6);
		// Footer tab 0 also carries the skill rows' badge, so clearing it here clears it for both.
		if (this.newImage.gameObject.activeInHierarchy)
		{
			this.newImage.gameObject.SetActive(false);
			CommonCanvas.s_CommonCanvas.footerPanel.ShowNewImage(0, false);
		}
		CommonCanvas.s_CommonCanvas.characters.HeroLevelUp();
		CommonCanvas.s_CommonCanvas.footerPanel.Koushin();
	}

	public void PressHeroImage()
	{
		CommonCanvas.s_CommonCanvas.dialogPanel.OpenHeroStatusPanel();
	}

	public void ContentCheck()
	{
		// CheckHeroLevelUp must run before heroLevelUpContent is read.
		CommonCanvas.s_CommonCanvas.characters.CheckHeroLevelUp();
		this.needGoldText.text = DamageCalcMaster.CalcTani(CommonCanvas.s_CommonCanvas.characters.heroLevelUpContent.totalNeedGold);
		if (CommonCanvas.s_CommonCanvas.characters.heroLevelUpContent.isEnableLevelUp)
		{
			// The badge is lit only while the hero is at level 1; at other levels it is left as it
			// is.
			if (SaveData.Instance.heroLevel == 1)
			{
				this.newImage.gameObject.SetActive(true);
				CommonCanvas.s_CommonCanvas.footerPanel.ShowNewImage(0, true);
			}
			this.levelUpButton.interactable = true;
			this.upLevelText.text = this.levelUpStringList[CommonCanvas.LOCALIZE_NUMBER] + CommonCanvas.s_CommonCanvas.characters.heroLevelUpContent.levelCount;
		}
		else
		{
			this.levelUpButton.interactable = false;
			// When no level-up is affordable, the label shows a multiplier of 1.
			this.upLevelText.text = this.levelUpStringList[CommonCanvas.LOCALIZE_NUMBER] + 1;
		}
		this.upDamageText.text = "+" + DamageCalcMaster.CalcTani(CommonCanvas.s_CommonCanvas.characters.heroLevelUpContent.nowAddDamage);
	}

	/// <summary>
	/// Cycles four frames in the order 1, 0, 1, 2; imageIndex wraps after 3 to match imageNumList's
	/// length.
	/// </summary>
	public void Changer()
	{
		// spList must hold at least three sprites, because imageNumList reaches index 2.
		this.heroImage.sprite = this.spList[this.imageNumList[this.imageIndex]];
		if (this.imageIndex < 3)
		{
			this.imageIndex++;
		}
		else
		{
			this.imageIndex = 0;
		}
	}

	public Text heroNameText;

	public Text levelText;

	public Text damageText;

	public Text needGoldText;

	public Text upLevelText;

	public Text upDamageText;

	public Button levelUpButton;

	public Image newImage;

	public Image rareFrameImage;

	public Image heroImage;

	[HideInInspector]
	public Sprite[] spList;

	private int[] imageNumList = new int[]
	{
		1,
		0,
		1,
		2
	};

	private string[] levelUpStringList = new string[]
	{
		"レベルアップ x",
		"LEVEL UP x",
		"LEVEL UP x",
		"레벨 업 x"
	};

	private int imageIndex;

	public static bool isGotHeroImage;

	/// <summary>
	/// Starts above the 0.5 s threshold so Update shows a frame on its first call.
	/// </summary>
	private float timer = 1f;
}
