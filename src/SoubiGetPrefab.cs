using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup for an equipment item just got: its name, and its rarity as stars and a frame; SelfScript
/// closes it.
/// </summary>
public class SoubiGetPrefab : MonoBehaviour
{
    public Text soubiNameText;
    public Text rareText;
    public Image rareFrameImage;

    public void Init(int soubiNumber)
    {
        SoubiMaster soubiMaster = CommonCanvas.s_CommonCanvas.soubiMasterTable.All[soubiNumber];
        soubiNameText.text = soubiMaster.NameList[CommonCanvas.LOCALIZE_NUMBER];

        // RareRate 0から3がそのまま枠の番号になる
        rareText.text = new string('★', soubiMaster.RareRate + 1);
        rareFrameImage.sprite = CommonCanvas.s_CommonCanvas.rareFrameImageList[soubiMaster.RareRate];
        gameObject.SetActive(true);
    }
}
