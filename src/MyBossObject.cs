using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's own boss on the versus field: SaveData.setBossNumber, a map's boss or 100 + an
/// area boss's row.
/// </summary>
public class MyBossObject : MonoBehaviour
{
    public Text bossNameText;
    public Image bossImage;

    public void Init()
    {
        int bossNumber = SavableSingleton<SaveData>.Instance.setBossNumber;
        if (bossNumber < 100)
        {
            bossNameText.text = CommonCanvas.s_CommonCanvas.enemyMasterTable.All[bossNumber].NameList_Boss[CommonCanvas.LOCALIZE_NUMBER];
            bossImage.sprite = Resources.Load<Sprite>("Boss/" + bossNumber);
        }
        else
        {
            // エリアボスは100を足した番号で持っている
            BossMaster bossMaster = CommonCanvas.s_CommonCanvas.bossMasterTable.All[bossNumber - 100];
            bossNameText.text = bossMaster.NameList[CommonCanvas.LOCALIZE_NUMBER];
            bossImage.sprite = Resources.Load<Sprite>("AreaBoss/" + bossMaster.BossNumber);
        }
    }
}
