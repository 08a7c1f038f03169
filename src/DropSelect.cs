/*
 * Picks a dropped equipment number for a map. One roll in 0–100 chooses a rarity rank by comparing
 * it against the enemy's SoubiDrop0, SoubiDrop1 and SoubiDrop2 thresholds. A random entry from
 * that rank's list in soubiRareRankList is then returned.
 */
using UnityEngine;

/// <summary>
/// ドロップ選択クラス
/// <para>このプロジェクトの特徴的なマネージャクラス</para>
/// </summary>
public class DropSelect : MonoBehaviour
{
    /// <summary>
    /// 装備ドロップ選択のメソッド
    /// <para>ドロップ確率からレア度を選び、そのレア度の装備品からランダムに選ぶ</para>
    /// </summary>
    /// <param name="mapNumber">マップ番号</param>
    /// <returns>選ばれた装備品の番号</returns>
    public static int SelectDropSoubiNumber(int mapNumber)
    {
        int dropSoubiNumber = 0;
        EnemyMaster enemyMaster = CommonCanvas.s_CommonCanvas.enemyMasterTable.All[mapNumber];
        // ドロップ確率
        float getPer = Random.Range(0f, 100f);

        // With thresholds 30, 10 and 2, a roll of 50 takes rank 0, 20 takes rank 1, 5 takes rank 2
        // and 1.5 takes rank 3. If no branch matches, the result stays 0.
        if (getPer > enemyMaster.SoubiDrop0) // ハズレ
        {
            // Integer Random.Range excludes its upper bound, so this is a valid index into a
            // non-empty rank list. The index is then replaced by the equipment number stored
            // there.
            dropSoubiNumber = Random.Range(0, CommonCanvas.s_CommonCanvas.soubiRareRankList[0].Count);
            dropSoubiNumber = CommonCanvas.s_CommonCanvas.soubiRareRankList[0][dropSoubiNumber];
        }
        else if (getPer > enemyMaster.SoubiDrop1 && (getPer <= enemyMaster.SoubiDrop0)) // ゴールド以下
        {
            dropSoubiNumber = Random.Range(0, CommonCanvas.s_CommonCanvas.soubiRareRankList[1].Count);
            dropSoubiNumber = CommonCanvas.s_CommonCanvas.soubiRareRankList[1][dropSoubiNumber];
        }
        else if (getPer > enemyMaster.SoubiDrop2 && (getPer <= enemyMaster.SoubiDrop1)) // プラチナ以下
        {
            dropSoubiNumber = Random.Range(0, CommonCanvas.s_CommonCanvas.soubiRareRankList[2].Count);
            dropSoubiNumber = CommonCanvas.s_CommonCanvas.soubiRareRankList[2][dropSoubiNumber];
        }
        else if (getPer <= enemyMaster.SoubiDrop2) // それ以下
        {
            dropSoubiNumber = Random.Range(0, CommonCanvas.s_CommonCanvas.soubiRareRankList[3].Count);
            dropSoubiNumber = CommonCanvas.s_CommonCanvas.soubiRareRankList[3][dropSoubiNumber];
        }

        return dropSoubiNumber;
    }
}
