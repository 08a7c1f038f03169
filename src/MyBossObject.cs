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
        BossStatusPrefab.SetBossView(SavableSingleton<SaveData>.Instance.setBossNumber, bossNameText, bossImage);
    }
}
