/*
 * Sums every owned bonus into one entry per ability number: treasures, boss and area boss
 * fragments, hired companions' skills and equipped items. The list exists before any scene starts,
 * so readers see zeros until SetTotalAbility runs.
 */
using UnityEngine;

/// <summary>
/// 特性の合計クラス
/// </summary>
public static class Ability
{
    /// <summary>
    /// 特性の数
    /// </summary>
    const int ABILITY_COUNT = 25;

    /// <summary>
    /// 特性番号ごとの合計値
    /// </summary>
    public static float[] totalAbilityList = new float[ABILITY_COUNT];

    //全ての特性を合計する
    public static void SetTotalAbility()
    {
        // SetTotalAbility only adds with +=, so every entry is cleared first; without the reset a
        // second call would count every bonus twice.
        for (int i = 0; i < totalAbilityList.Length; i++)
        {
            totalAbilityList[i] = 0;
        }
        SaveData saveData = SavableSingleton<SaveData>.Instance;

        //秘宝
        for (int i = 0; i < CommonCanvas.s_CommonCanvas.hihouMasterTable.All.Count; i++)
        {
            // Level 0 means the treasure is not owned. The save list is read with the master row
            // index, so it needs at least as many entries as the table.
            if (saveData.hihouDataList[i].level != 0)
            {
                HihouMaster hihouMaster = CommonCanvas.s_CommonCanvas.hihouMasterTable.All[i];
                // Base amount plus per-level growth, for example Amount 5, AmountRate 2 and level
                // 3 add 5 + 2 * 3 = 11.
                totalAbilityList[hihouMaster.AbilityNumber] += hihouMaster.Amount + hihouMaster.AmountRate * saveData.hihouDataList[i].level;
            }
        }

        //ボスのかけら
        for (int i = 0; i < CommonCanvas.s_CommonCanvas.enemyMasterTable.All.Count; i++)
        {
            if (saveData.bossKakeraList[i].kakera != 0)
            {
                EnemyMaster enemyMaster = CommonCanvas.s_CommonCanvas.enemyMasterTable.All[i];
                totalAbilityList[enemyMaster.AbilityNumber] += enemyMaster.AbilityAmount + enemyMaster.AbilityAmount / 10 * saveData.bossKakeraList[i].kakera;
            }
        }

        //エリアボスのかけら
        for (int i = 0; i < CommonCanvas.s_CommonCanvas.bossMasterTable.All.Count; i++)
        {
            if (saveData.areaBossKakeraList[i].kakera != 0)
            {
                BossMaster bossMaster = CommonCanvas.s_CommonCanvas.bossMasterTable.All[i];
                // Each fragment adds a tenth of the base on top of it, for example AbilityAmount
                // 20 and 3 fragments add 20 + 2 * 3 = 26.
                totalAbilityList[bossMaster.AbilityNumber] += bossMaster.AbilityAmount + bossMaster.AbilityAmount / 10 * saveData.areaBossKakeraList[i].kakera;
            }
        }

        //配下のスキル
        for (int i = 0; i < CommonCanvas.s_CommonCanvas.friendMasterTable.All.Count; i++)
        {
            if (saveData.friendDataList[i].friendLevel != 0)
            {
                FriendMaster friendMaster = CommonCanvas.s_CommonCanvas.friendMasterTable.All[i];
                // Any nonzero level adds the same fixed skillPower; the companion's level does not
                // scale it.
                totalAbilityList[friendMaster.SkillNumber] += friendMaster.skillPower;
            }
        }

        //装備中の装備（-1は空き、-10は未開放）
        for (int i = 0; i < saveData.soubiSlotList.Length; i++)
        {
            int soubiNumber = saveData.soubiSlotList[i];
            // Negative slot values are skipped. A value of 0 or more is both the equipment master
            // row and the index into soubiDataList.
            if (soubiNumber >= 0)
            {
                SoubiMaster soubiMaster = CommonCanvas.s_CommonCanvas.soubiMasterTable.All[soubiNumber];
                // Same formula as the treasures, with the level taken from the equipped item's
                // save entry.
                totalAbilityList[soubiMaster.AbilityNumber] += soubiMaster.Amount + soubiMaster.AmountRate * saveData.soubiDataList[soubiNumber].level;
            }
        }
    }
}
