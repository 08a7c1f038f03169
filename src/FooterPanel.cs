/*
 * Runs the footer menu bar, which has one button per menu and a shared parent panel that scales
 * open and closed with iTween. The static nowOpenMenuNumber records which menu is open, with -1
 * meaning none. PressMenuButton opens the parent if it is hidden, hides every menu, restores the
 * previous button and raises the chosen one. PressParentCloseButton resets the index and shrinks
 * the panel, and OnCompleteCallback deactivates it once that tween ends. Koushin re-initialises
 * every menu, and it and PressMenuButton refresh the stone and crystal counts; Init runs Koushin
 * and may spawn tutorial 6.
 */
using UnityEngine;
using UnityEngine.UI;

public class FooterPanel : MonoBehaviour
{
	public void Init()
	{
		this.menuParent.SetActive(false);
		this.Koushin();
		// While the tutorial flag at index 6 is still 0, a tutorial prefab is created under the
		// common canvas and started with index 6.
		if (SaveData.Instance.tutorialBoolIntList[6] == 0)
		{
			GameObject tutorialPanel = Instantiate(Resources.Load<GameObject>("Effect/TutorialPrefab"), CommonCanvas.s_CommonCanvas.transform);
			tutorialPanel.GetComponent<TutorialPanel>().Init(6);
		}
	}

	public void Koushin()
	{
		for (int i = 0; i < this.menuList.Length; i++)
		{
			this.menuList[i].Init(i);
		}
		// -1 means no menu is open, so the captions are left alone rather than indexing menuList
		// with -1.
		if (FooterPanel.nowOpenMenuNumber != -1)
		{
			this.leftText.text = this.menuList[FooterPanel.nowOpenMenuNumber].leftString;
			this.rightText.text = this.menuList[FooterPanel.nowOpenMenuNumber].rightString;
		}
		this.SetCrystalText();
	}

	public void SetCrystalText()
	{
		this.stoneText.text = SaveData.Instance.stone.ToString();
		this.crystalText.text = SaveData.Instance.crystal.ToString();
	}

	public void ShowNewImage(int menuNum, bool b)
	{
		this.newImageList[menuNum].SetActive(b);
	}

	public void PressMenuButton(int buttonNum)
	{
		SoundManager.Instance.PlaySE(0);
		// Tutorial flags share their numbering with the button numbers, so button 2 checks and
		// starts tutorial 2.
		if (SaveData.Instance.tutorialBoolIntList[buttonNum] == 0)
		{
			GameObject tutorialPanel = Instantiate(Resources.Load<GameObject>("Effect/TutorialPrefab"), CommonCanvas.s_CommonCanvas.transform);
			tutorialPanel.GetComponent<TutorialPanel>().Init(buttonNum);
		}
		this.SetCrystalText();
		// The open tween plays only while the parent is hidden, so switching between menus while
		// the panel is already open does not replay it.
		if (!this.menuParent.activeInHierarchy)
		{
			this.menuParent.SetActive(true);
			iTween.ScaleTo(this.menuParent, iTween.Hash("y", 1f, "delay", 0, "time", 0.2f));
		}
		for (int i = 0; i < this.menuList.Length; i++)
		{
			this.menuList[i].gameObject.SetActive(false);
		}
		// The previously open button becomes clickable again and drops back to 30 high. For
		// example, opening menu 2 while menu 0 is open sets button 0 to 75x30 and button 2 to
		// 75x35.
		if (FooterPanel.nowOpenMenuNumber >= 0)
		{
			this.footerButtonList[FooterPanel.nowOpenMenuNumber].GetComponent<Button>().interactable = true;
			this.menuList[FooterPanel.nowOpenMenuNumber].gameObject.SetActive(false);
			this.footerButtonList[FooterPanel.nowOpenMenuNumber].parent.GetComponent<RectTransform>().sizeDelta = new Vector2(75f, 30f);
		}
		FooterPanel.nowOpenMenuNumber = buttonNum;
		// The open menu's button is made non-interactable, so it cannot be pressed again while its
		// menu is showing.
		this.footerButtonList[FooterPanel.nowOpenMenuNumber].GetComponent<Button>().interactable = false;
		this.menuList[buttonNum].Init(buttonNum);
		this.footerButtonList[buttonNum].parent.GetComponent<RectTransform>().sizeDelta = new Vector2(75f, 35f);
		this.leftText.text = this.menuList[FooterPanel.nowOpenMenuNumber].leftString;
		this.rightText.text = this.menuList[FooterPanel.nowOpenMenuNumber].rightString;
	}

	public void CheckAreaBossBattle(bool b)
	{
		this.areaBossTextBG.SetActive(b);
	}

	public void PressParentCloseButton()
	{
		SoundManager.Instance.PlaySE(1);
		if (FooterPanel.nowOpenMenuNumber >= 0)
		{
			this.footerButtonList[FooterPanel.nowOpenMenuNumber].GetComponent<Button>().interactable = true;
			this.footerButtonList[FooterPanel.nowOpenMenuNumber].parent.GetComponent<RectTransform>().sizeDelta = new Vector2(75f, 30f);
		}
		// The index is cleared before the closing tween, so a Koushin call during the 0.3 s
		// animation does not reuse the old menu's captions.
		FooterPanel.nowOpenMenuNumber = -1;
		iTween.ScaleTo(this.menuParent, iTween.Hash("y", 0f, "delay", 0, "time", 0.3f, "oncomplete", "OnCompleteCallback", "oncompletetarget", base.gameObject));
	}

	public void OnCompleteCallback()
	{
		this.menuParent.SetActive(false);
	}

	public GameObject menuParent;

	public FooterMenuParent[] menuList;

	public RectTransform[] footerButtonList;

	public GameObject[] newImageList;

	public GameObject areaBossTextBG;

	public Text stoneText;

	public Text crystalText;

	public Text leftText;

	public Text rightText;

	/// <summary>
	/// Static, so every FooterPanel shares this one value; it is -1 whenever no menu is open.
	/// </summary>
	public static int nowOpenMenuNumber = -1;
}
