/*
 * An area boss placed on the map. Pressing it hands its boss table row and its own object to the
 * boss panel.
 */
using UnityEngine;

/// <summary>
/// マップに立っているエリアボス。押すとボスパネルを開く
/// </summary>
public class BossObject : MonoBehaviour {

    //今戦っているエリアボス(倒したらMainPanel.DeathCheckで削除)
    public static GameObject nowBattleBossObject;

    //ボステーブルの行
    public int bossTableNumber;

    public void PressBossObject() {
        BossPanel.s_bossPanel.Open(bossTableNumber, gameObject);
    }
}
