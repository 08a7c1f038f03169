/*
 * Shows a friend's portrait on the main panel. Init shows it only for owned friends, and
 * FriendOnOff hides it while the friend's flag is non-zero. Attack and TaisenAttack pop the
 * portrait to 1.2 scale, tween it back to 1 over 0.2 s, and show the damage text outlined in the
 * given colour. When the tween completes, a coroutine hides that text 0.3 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FriendImage : MonoBehaviour
{
	public void Init(int num)
	{
		if (SaveData.Instance.friendDataList[num].friendLevel != 0)
		{
			FriendContent.SetFriendRareFrame(SaveData.Instance.friendDataList[num].kyokaLevel, this.rareFrameImage);
			this.friendImage.sprite = CommonCanvas.s_CommonCanvas.friendImageList[num + 3];
			this.zokuseiImage.sprite = CommonCanvas.s_CommonCanvas.zokuseiImageList[CommonCanvas.s_CommonCanvas.friendMasterTable.All[num].ZokuseiNumber];
			this.FriendOnOff(SaveData.Instance.friendDataList[num].isEnableBoolInt);
		}
		else
		{
			// A friend at level 0 has no portrait, so the whole object is deactivated.
			base.gameObject.SetActive(false);
		}
	}

	public void FriendOnOff(int boolInt)
	{
		// A non-zero flag hides the whole object, which matches the off state set in
		// FriendContent.
		if (boolInt != 0)
		{
			base.gameObject.SetActive(false);
		}
		else
		{
			base.gameObject.SetActive(true);
		}
	}

	public void Attack(DamageSet d, Color32 c)
	{
		// Jumping to 1.2 and tweening back to 1 on x and y gives the pop; z stays at 1.
		base.transform.localScale = this.upScale;
		iTween.ScaleTo(base.gameObject, iTween.Hash("x", 1f, "y", 1f, "delay", 0, "time", 0.2f, "oncomplete", "OnCompleteCallback", "oncompletetarget", base.gameObject));
		this.outline.effectColor = c;
		this.damageText.text = DamageCalcMaster.CalcTani(d);
		this.damageTextObject.SetActive(true);
	}

	/// <summary>
	/// Same as Attack, except the damage is a plain int written with ToString instead of going
	/// through CalcTani.
	/// </summary>
	public void TaisenAttack(int d, Color32 c)
	{
		base.transform.localScale = this.upScale;
		iTween.ScaleTo(base.gameObject, iTween.Hash("x", 1f, "y", 1f, "delay", 0, "time", 0.2f, "oncomplete", "OnCompleteCallback", "oncompletetarget", base.gameObject));
		this.outline.effectColor = c;
		this.damageText.text = d.ToString();
		this.damageTextObject.SetActive(true);
	}

	public void OnCompleteCallback()
	{
		// Called from the scale tween's oncomplete, so the damage text stays up for about 0.2 +
		// 0.3 = 0.5 s from the hit.
		base.StartCoroutine(this.DamageObjectFalse());
	}

	private IEnumerator DamageObjectFalse()
	{
		yield return new WaitForSeconds(0.3f);
		this.damageTextObject.SetActive(false);
		yield return null;
	}

	public GameObject damageTextObject;

	public Text damageText;

	public Image friendImage;

	public Image rareFrameImage;

	public Image zokuseiImage;

	public Image offImage;

	public Outline outline;

	private Vector3 upScale = new Vector3(1.2f, 1.2f, 1f);
}
