using UnityEngine;

/// <summary>
/// ゲームマスタークラス
/// </summary>
public class GameMaster : MonoBehaviour
{
    /// <summary>
    /// 背景の番号
    /// </summary>
    public int mapNumber;

    /// <summary>
    /// BGM番号
    /// </summary>
    public int bgmNumber;

    /// <summary>
    /// Indexed by s_StartPointNumber, which must be set before this scene starts and be within the
    /// array.
    /// </summary>
    public StartPoint[] startPointList; // 戦場につく処理

    public static int s_StartPointNumber;

    // Use this for initialization
    void Start()
    {
        // BGMを鳴らす
        SoundManager.Instance.PlayBGM(bgmNumber);
        // ヒーローを位置につかせる
        startPointList[s_StartPointNumber].SetPoint();
        // カメラをヒーローの場所にセットする
        Hero.s_hero.touchPoint.SetCameraPosition();
        // 番号記録する
        SavableSingleton<SaveData>.Instance.nowMapNumber = mapNumber;
        // 武器鎧ひほうのデータ見せるの初期化
        CommonCanvas.s_CommonCanvas.mainPanel.Init();
    }
}
