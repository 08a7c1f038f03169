/*
 * Runs the timers of each skill in skillList. Update counts down active and cooldown timers every
 * frame, and SkillUse starts a skill and saves when it may next be used. Init rebuilds cost and
 * power from saved levels and restores an unfinished cooldown by comparing the saved usedTime with
 * the backend's nowtime. BackGroundTimeCheck subtracts time spent away, and SetSkillTaikiOff
 * clears every cooldown.
 */
using UnityEngine;

/// <summary>
/// スキルマスタークラス
/// <para>このプロジェクトの特徴的なマネージャクラス</para>
/// </summary>
public class SkillMaster : MonoBehaviour
{
    /// <summary>
    /// スキルリスト
    /// </summary>
    public Skill[] skillList;
    /// <summary>
    /// お宝が儲かるエフェクトオブジェクト
    /// <para>ゲーム画面に表示する</para>
    /// </summary>
    public GameObject goldUpEffect;
    /// <summary>
    /// 武術体質エフェクトオブジェクト
    /// <para>ゲーム画面に表示する</para>
    /// </summary>
    public GameObject skill2Effect;
    /// <summary>
    /// 戦場の加護エフェクトオブジェクト
    /// <para>ゲーム画面に表示する</para>
    /// </summary>
    public GameObject skill3Effect;
    /// <summary>
    /// 戦場の加護エフェクトオブジェクト
    /// <para>ゲーム画面に表示する</para>
    /// </summary>
    public GameObject skill5Effect;

    /// <summary>
    /// バックグラウンド時間
    /// </summary>
    public static float backGroundTime;

    /// <summary>
    /// バックグラウンド時間表示時メソッド
    /// </summary>
    public void BackGroundTimeCheck()
    {
        for (int count = 0; count < skillList.Length; count++)
        {
            if (skillList[count].waitTimer > 0f)
            {
                // waitTimer may drop below zero here; Update's last branch clamps it to 0 on the
                // next frame. backGroundTime is reset afterwards so the same time is not
                // subtracted twice.
                skillList[count].waitTimer -= backGroundTime;
            }
        }
        backGroundTime = 0;
    }

    void Update()
    {
        for (int count = 0; count < skillList.Length; count++)
        {
            if (skillList[count].isUsing)// 使用中
            {
                skillList[count].usingTimer -= Time.deltaTime;
                // When the active time runs out, the effect object for skill 1, 3 or 5 is hidden
                // and the skill switches to waiting. usingTimer is refilled with limitTime, and
                // the cooldown is waitTime shortened by ability entry 18.
                if (skillList[count].usingTimer <= 0)
                {
                    if (count == 1) // お宝が儲かる
                    {
                        goldUpEffect.SetActive(false);
                    }
                    else if (count == 3)
                    {
                        skill3Effect.SetActive(false);
                    }
                    else if (count == 5)
                    {
                        skill5Effect.SetActive(false);
                    }
                    skillList[count].isWaiting = true;
                    skillList[count].isUsing = false;
                    skillList[count].usingTimer = skillList[count].limitTime;
                    skillList[count].waitTimer = skillList[count].waitTime - Ability.totalAbilityList[18];
                }
            }
            else if (skillList[count].waitTimer > 0) // 発動待機中
            {
                // isWaiting is set on every frame while waitTimer is positive, which also covers
                // waits restored by Init.
                skillList[count].isWaiting = true;
                skillList[count].waitTimer -= Time.deltaTime;
            }
            else if (skillList[count].waitTimer <= 0) // 待機終了
            {
                skillList[count].isWaiting = false;
                skillList[count].waitTimer = 0;
            }
        }
    }

    /// <summary>
    /// 初期化メソッド
    /// </summary>
    public void Init()
    {
        for (int skillNumber = 0; skillNumber < skillList.Length; skillNumber++)
        {
            // needGoldSet starts again from the base cost, then LevelUp is replayed once per saved
            // skillLevel.
            skillList[skillNumber].SetNeedGold();

            // 自身の保存レベル分スキル効果を上げていた場合、再反映
            for (int count = 0; count < SavableSingleton<SaveData>.Instance.skillDataList[skillNumber].skillLevel; count++)
            {
                skillList[skillNumber].LevelUp();
            }

            // バックエンドの現在時刻から残りの待機時間を求める
            int remainingTime = 0;
            // A nowtime of 0 leaves remainingTime at 0, so no cooldown is restored. Otherwise the
            // saved usedTime minus nowtime is the wait still left.
            if (BackendMaster.s_BackEndMaster.userData.nowtime != 0)
            {
                remainingTime = SavableSingleton<SaveData>.Instance.skillDataList[skillNumber].usedTime - BackendMaster.s_BackEndMaster.userData.nowtime;
            }

            // 使用中である,または保存時刻から待機中であるかの判定する
            if (remainingTime > 0)
            {
                skillList[skillNumber].isWaiting = true;
                skillList[skillNumber].waitTimer = remainingTime;
            }
        }
    }

    /// <summary>
    /// スキル効果発動メソッド
    /// </summary>
    /// <param name="num">スキルの番号</param>
    public void SkillUse(int num)
    {
        skillList[num].usingTimer = skillList[num].limitTime + Ability.totalAbilityList[11];
        skillList[num].isUsing = true;
        skillList[num].isWaiting = false;

        // 次にスキル発動出来る時間を保存する
        int usedTime = (int)(Time.realtimeSinceStartup + skillList[num].usingTimer +
            skillList[num].waitTime - Ability.totalAbilityList[18]);
        // The value is truncated to int before nowtime is added. For example, 120.4 + 30 + 300 −
        // 20 = 430.4 becomes 430. Saving right away keeps the value across restarts.
        usedTime += BackendMaster.s_BackEndMaster.userData.nowtime;
        SavableSingleton<SaveData>.Instance.skillDataList[num].usedTime = usedTime;
        SavableSingleton<SaveData>.Instance.Save();
    }

    /// <summary>
    /// スキルレベルアップ時の処理メソッド
    /// </summary>
    /// <param name="num">スキルの番号</param>
    public void SkillLevelUp(int num)
    {
        // The cost is taken before LevelUp raises needGoldSet, so the price paid is the one for
        // the current level.
        SavableSingleton<SaveData>.Instance.goldSet =
            DamageCalcMaster.CalcMainasu(SavableSingleton<SaveData>.Instance.goldSet, skillList[num].needGoldSet);
        SavableSingleton<SaveData>.Instance.skillDataList[num].skillLevel++;

        skillList[num].LevelUp();
        SavableSingleton<SaveData>.Instance.Save();
        Header.s_header.SetGold();
        CommonCanvas.s_CommonCanvas.footerPanel.Koushin();
    }

    /// <summary>
    /// 英雄が死んだ時にスキルのクールタイムを0にする
    /// </summary>
    public void SetSkillTaikiOff()
    {
        for (int count = 0; count < skillList.Length; count++)
        {
            skillList[count].waitTimer = 0;
            skillList[count].isWaiting = false;
            // usedTime is cleared as well so Init does not restore the old cooldown; nothing is
            // saved here.
            SavableSingleton<SaveData>.Instance.skillDataList[count].usedTime = 0;
        }
    }
}
