/*
 * Sets up the battle scene on start. It prepares the shop and the player's boss, shows the
 * localized map name, plays the BGM, places the hero, switches the main panel to battle mode and
 * initializes the opposing players.
 */
using UnityEngine;

/// <summary>
/// 対戦マスタークラス
/// </summary>
public class TaisenMaster : MonoBehaviour
{
    /// <summary>
    /// 背景の番号
    /// </summary>
    public int mapNumber;
    /// <summary>
    /// BGM番号
    /// </summary>
    public int bgmNumber;

    public StartPoint[] startPointList; // 戦場につく処理
    public static int s_StartPointNumber;

    public MyBossObject myBoss;
    public PlayerSet[] playerList;

    /// <summary>
    /// Indexed by CommonCanvas.LOCALIZE_NUMBER, which must stay within 0–3.
    /// </summary>
    string[] mapNameStringList = new string[] { "対戦の拠点", "Battle field", "战场",  "대전 장" };

    // Use this for initialization
    void Start()
    {
        CommonCanvas.s_CommonCanvas.dialogPanel.shopPanel.SetShopContent();
        // 自分のボス呼び出し
        myBoss.Init();
        // マップの名前セット
        Header.s_header.SetMapNameText(mapNameStringList[CommonCanvas.LOCALIZE_NUMBER]);
        // BGMを鳴らす
        SoundManager.Instance.PlayBGM(bgmNumber);
        // ヒーローを位置につかせる
        startPointList[s_StartPointNumber].SetPoint();
        // カメラをヒーローの場所にセットする
        Hero.s_hero.touchPoint.SetCameraPosition();

        // メインパネルの表示項目を対戦用に変更する
        CommonCanvas.s_CommonCanvas.mainPanel.TaisenInit();

        // プレイヤーをセットする
        int playerCheck = Random.Range(1, 6);
        for (int count = 0; count < playerList.Length; count++)
        {
            // Integer Random.Range(1, 6) gives 1 to 5, and players get consecutive numbers from
            // it. playerCheck 3 with three players gives 3, 4 and 5.
            playerList[count].Init(count + playerCheck);
        }
    }
}
