/*
 * Builds and maintains the hero's and each friend's damage and gold DamageSets, both from saved
 * levels and when levels are bought. Init rebuilds everything from SaveData by replaying each
 * saved level as one CalcBairitu step, with a larger rate on every tenth and every hundredth step.
 * CheckHeroLevelUp and CheckFriendLevelUp simulate the next steps against the saved gold and store
 * the result in a LevelUpContent. HeroLevelUp and FriendLevelUp then apply that LevelUpContent, so
 * each LevelUp call needs its matching Check call first. Update ticks a per-friend attack timer,
 * and CalcHeroDamage and CalcFriendDamage apply avatar and ability rates on top of the stored
 * sets.
 */
using UnityEngine;

/// <summary>
/// ダメージキャラクター作成用のクラス
/// <para>このプロジェクトの特徴的なマネージャークラス</para>
/// <para>プロジェクトの根幹となるキャラクターの管理をしている</para>
/// </summary>
public class Characters : MonoBehaviour
{
    /// <summary>
    /// 主人公ダメージセット
    /// </summary>
    [HideInInspector]
    public DamageSet heroDamageSet;
    /// <summary>
    /// 主人公ゴールドセット
    /// </summary>
    [HideInInspector]
    public DamageSet heroGoldSet;
    /// <summary>
    /// 主人公の強化コンテントデータ
    /// </summary>
    public LevelUpContent heroLevelUpContent;
    /// <summary>
    /// 配下の強化コンテントデータリスト
    /// </summary>
    public LevelUpContent[] friendLevelUpContentList;
    /// <summary>
    /// 配下の攻撃タイマーリスト
    /// </summary>
    float[] atkTimerList;

    /// <summary>
    /// Extra multipliers for every tenth step, where the zero-based step index ends in 9; steps
    /// ending in 99 use ten times these instead. They are public static, so changing them changes
    /// every level replay and every cost preview below.
    /// </summary>
    public static float BAISU_DAMAGE = 8.0f;
    public static float BAISU_GOLD = 3.0f;

    /// <summary>
    /// Hero base per-step rates. With preStageCount 0, an ordinary step uses 0.097 for damage and
    /// 0.1332 for gold, a tenth step uses 0.776 and 0.3996, and a hundredth step uses 7.76 and
    /// 3.996.
    /// </summary>
    const float HERO_DAMAGE_UP_RATE = 0.097f;
    const float HERO_GOLD_UP_RATE = 0.1332f;

    /// <summary>
    /// Awake : すべてのMonoBehaviourのStartより前に、最初のフレームより前に呼ばれます。
    /// </summary>
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// 初期化メソッド
    /// </summary>
    public void Init()
    {
        FriendDataInit();
        Ability.SetTotalAbility();
        HeroInit();
    }

    /// <summary>
    /// 配下のデフォルトデータ入力
    /// </summary>
    public void FriendDataInit()
    {
        // The friend table size sets the length of both arrays, so SaveData.friendDataList needs
        // an entry at every index below this count. Update loops over atkTimerList, so this
        // allocation has to happen before the first Update.
        int friendCount = CommonCanvas.s_CommonCanvas.friendMasterTable.All.Count;
        friendLevelUpContentList = new LevelUpContent[friendCount];
        atkTimerList = new float[friendCount];

        for (int friendNum = 0; friendNum < friendCount; friendNum++)
        {
            FriendMaster friendMaster = CommonCanvas.s_CommonCanvas.friendMasterTable.All[friendNum];
            friendMaster.DamageSetInit();

            // Integer division makes skillPower rise in steps of SkillUpCount levels. With
            // SkillUpCount 10, levels 0 to 9 give 1 × SkillUpRate, 10 to 19 give 2 ×, and level 25
            // gives 3 ×.
            friendMaster.skillPower = friendMaster.SkillUpRate *
               (SavableSingleton<SaveData>.Instance.friendDataList[friendNum].friendLevel / friendMaster.SkillUpCount + 1);

            // The stage bonus is capped at 10000 preStageCount, so it adds at most 10 to the
            // damage rate; preStageCount 500 adds 0.5. Friends' gold rate gets no stage bonus.
            float damageUpRate = friendMaster.DamageUpRate + Mathf.Min(SavableSingleton<SaveData>.Instance.preStageCount, 10000) / 1000f;


            for (int count = 0; count < SavableSingleton<SaveData>.Instance.friendDataList[friendNum].friendLevel; count++)
            {
                // count is the zero-based step, so the tenth level (count 9) and every tenth after
                // it use BAISU_DAMAGE and BAISU_GOLD. Counts 99, 199 and so on use ten times those
                // multipliers instead.
                if ((count % 10) == 9)
                {
                    // 祝福の追加効果
                    if ((count % 100) == (99))
                    {
                        friendMaster.damageSet = DamageCalcMaster.CalcBairitu(friendMaster.damageSet, damageUpRate * BAISU_DAMAGE * 10f);
                        friendMaster.goldSet = DamageCalcMaster.CalcBairitu(friendMaster.goldSet, friendMaster.GoldUpRate * BAISU_GOLD * 10f);
                    }
                    else
                    {
                        friendMaster.damageSet = DamageCalcMaster.CalcBairitu(friendMaster.damageSet, damageUpRate * BAISU_DAMAGE);
                        friendMaster.goldSet = DamageCalcMaster.CalcBairitu(friendMaster.goldSet, friendMaster.GoldUpRate * BAISU_GOLD);
                    }
                }
                else
                {
                    friendMaster.damageSet = DamageCalcMaster.CalcBairitu(friendMaster.damageSet, damageUpRate);
                    friendMaster.goldSet = DamageCalcMaster.CalcBairitu(friendMaster.goldSet, friendMaster.GoldUpRate);
                }
            }


        }

    }

    /// <summary>
    /// パーティーキャラクターを初期化メソッド
    /// </summary>
    public void HeroInit()
    {
        // Hero base sets before any level is replayed. The loop applies one step per saved
        // heroLevel, so a hero at level 1 gets exactly one ordinary step.
        heroDamageSet = new DamageSet(0f, 9.1f);
        heroGoldSet = new DamageSet(0f, 50.1f);

        // Unlike the friends' gold rate, the hero's gold rate also gets a stage bonus, divided by
        // 10000 and so at most 1. The damage bonus is divided by 1000 and reaches at most 10.
        float goldUpRate = HERO_GOLD_UP_RATE + Mathf.Min(SavableSingleton<SaveData>.Instance.preStageCount, 10000) / 10000f;
        float damageUpRate = HERO_DAMAGE_UP_RATE + Mathf.Min(SavableSingleton<SaveData>.Instance.preStageCount, 10000) / 1000f;

        for (int heroLevel = 0; heroLevel < SavableSingleton<SaveData>.Instance.heroLevel; heroLevel++)
        {
            if ((heroLevel % 10) == 9)
            {
                // 祝福の追加効果
                if ((heroLevel % 100) == (99))
                {
                    heroDamageSet = DamageCalcMaster.CalcBairitu(heroDamageSet, damageUpRate * BAISU_DAMAGE * 10f);
                    heroGoldSet = DamageCalcMaster.CalcBairitu(heroGoldSet, goldUpRate * BAISU_GOLD * 10f);
                }
                else
                {
                    heroDamageSet = DamageCalcMaster.CalcBairitu(heroDamageSet, damageUpRate * BAISU_DAMAGE);
                    heroGoldSet = DamageCalcMaster.CalcBairitu(heroGoldSet, goldUpRate * BAISU_GOLD);
                }
            }
            else
            {
                heroDamageSet = DamageCalcMaster.CalcBairitu(heroDamageSet, damageUpRate);
                heroGoldSet = DamageCalcMaster.CalcBairitu(heroGoldSet, goldUpRate);
            }
        }
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    void Update()
    {
        // タップ有効かつ対戦中でない
        if (MainPanel.isTapEnable && !(TaisenPanel.isTaisenNow))
        {
            // Timers advance only while tapping is enabled and no battle is running. Time spent
            // otherwise does not count toward friend attacks.
            for (int count = 0; count < atkTimerList.Length; count++)
            {
                // 隠れてない配下かつ配下Lvが1以上
                if ((SavableSingleton<SaveData>.Instance.friendDataList[count].friendLevel != 0) &&
                    (SavableSingleton<SaveData>.Instance.friendDataList[count].isEnableBoolInt == 0))
                {
                    atkTimerList[count] += Time.deltaTime;
                    // A friend attacks once its accumulated time reaches its master Speed. The
                    // timer then resets to 0, so any overshoot is dropped and at most one attack
                    // fires per friend per frame.
                    if (atkTimerList[count] >= CommonCanvas.s_CommonCanvas.friendMasterTable.All[count].Speed)
                    {
                        FriendAttack(count);
                        atkTimerList[count] = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 主人公を強化メソッド
    /// </summary>
    public void HeroLevelUp()
    {
        // Reads heroLevelUpContent as CheckHeroLevelUp left it. nowAddDamage is the damage gained
        // over the current heroDamageSet, and nowNeedGold is handed to CalcInput together with
        // heroGoldSet.
        DamageCalcMaster.CalcInput(heroGoldSet, heroLevelUpContent.nowNeedGold);
        heroDamageSet = DamageCalcMaster.CalcPlus(heroDamageSet, heroLevelUpContent.nowAddDamage);

        // totalNeedGold, the summed cost of all levelCount steps, is taken out of the saved gold.
        // heroLevel then advances by the same levelCount the preview counted.
        SavableSingleton<SaveData>.Instance.goldSet = DamageCalcMaster.CalcMainasu(SavableSingleton<SaveData>.Instance.goldSet, heroLevelUpContent.totalNeedGold);
        SavableSingleton<SaveData>.Instance.heroLevel += heroLevelUpContent.levelCount;

        Header.s_header.SetGold();
    }

    /// <summary>
    ///  配下を強化か購入メソッド
    /// </summary>
    /// <param name="num">配下の番号</param>
    public void FriendLevelUp(int num)
    {
        FriendMaster friendMaster = CommonCanvas.s_CommonCanvas.friendMasterTable.All[num];
        // Levels left until friendLevel reaches the next multiple of SkillUpCount, read before the
        // level changes. SkillUpCount 10 with level 23 gives 7, and level 20 gives 10; buying at
        // least that many levels crosses the boundary.
        int kakeraEndLevel = friendMaster.SkillUpCount - SavableSingleton<SaveData>.Instance.friendDataList[num].friendLevel % friendMaster.SkillUpCount;

        // Both branches add the same levelCount. A friend at level 0 is being bought, so it also
        // gets its image set on the main panel.
        if (SavableSingleton<SaveData>.Instance.friendDataList[num].friendLevel == 0) // 配下購入時
        {
            SavableSingleton<SaveData>.Instance.friendDataList[num].friendLevel += friendLevelUpContentList[num].levelCount;
            // フレンドが射撃するようになる
            CommonCanvas.s_CommonCanvas.mainPanel.SetFriendImage(num);
        }
        else // 強化時
        {
            SavableSingleton<SaveData>.Instance.friendDataList[num].friendLevel += friendLevelUpContentList[num].levelCount;
        }
        DamageCalcMaster.CalcInput(friendMaster.goldSet, friendLevelUpContentList[num].nowNeedGold);
        friendMaster.damageSet = DamageCalcMaster.CalcPlus(friendMaster.damageSet, friendLevelUpContentList[num].nowAddDamage);
        SavableSingleton<SaveData>.Instance.goldSet = DamageCalcMaster.CalcMainasu(SavableSingleton<SaveData>.Instance.goldSet, friendLevelUpContentList[num].totalNeedGold);
        // 購入時、または強化後に祝福レベルが上がる場合
        if (kakeraEndLevel <= friendLevelUpContentList[num].levelCount || SavableSingleton<SaveData>.Instance.friendDataList[num].friendLevel == 1)
        {
            // Runs when a boundary was crossed or the friend was just bought to level 1. With
            // SkillUpCount 10, going from 23 to 30 gives SkillUpRate × 4, and SetTotalAbility
            // follows the skillPower change as in Init.
            friendMaster.skillPower = friendMaster.SkillUpRate * (SavableSingleton<SaveData>.Instance.friendDataList[num].friendLevel / friendMaster.SkillUpCount + 1);
            Ability.SetTotalAbility();
        }

        Header.s_header.SetGold();
    }

    /// <summary>
    /// 主人公が上げれるレベルまで上げた時の効果
    /// </summary>
    public void CheckHeroLevelUp()
    {
        // Builds a fresh preview on each call. nowNeedGold and nowAddDamage start as copies of the
        // current gold and damage sets, and the totals start from empty DamageSets.
        heroLevelUpContent = new LevelUpContent();
        heroLevelUpContent.levelCount = 0;
        heroLevelUpContent.totalNeedGold = new DamageSet();
        heroLevelUpContent.nowNeedGold = new DamageSet(heroGoldSet.rate, heroGoldSet.damage);   
        heroLevelUpContent.totalAddDamage = new DamageSet();
        heroLevelUpContent.nowAddDamage = new DamageSet(heroDamageSet.rate, heroDamageSet.damage);

        DamageSet preNeedGold = new DamageSet();

        float goldUpRate = HERO_GOLD_UP_RATE + Mathf.Min(SavableSingleton<SaveData>.Instance.preStageCount, 10000) / 10000f;
        float damageUpRate = HERO_DAMAGE_UP_RATE + Mathf.Min(SavableSingleton<SaveData>.Instance.preStageCount, 10000) / 1000f;
        // The do loop always takes at least one step. Each pass first keeps the pre-step values in
        // totalAddDamage and preNeedGold, then applies the rate for the level being gained and
        // adds that step's cost to totalNeedGold. It repeats while CalcBool holds for saved gold
        // against the total and fewer than levelUpTani steps have been taken.
        do
        {
            heroLevelUpContent.totalAddDamage = heroLevelUpContent.nowAddDamage;
            preNeedGold = new DamageSet(heroLevelUpContent.nowNeedGold.rate, heroLevelUpContent.nowNeedGold.damage);

            // The milestone test uses the level about to be gained, heroLevel + levelCount. This
            // is the same step index HeroInit uses for that level, so preview and replay agree.
            if (((SavableSingleton<SaveData>.Instance.heroLevel + heroLevelUpContent.levelCount) % 10) == 9)
            {
                if (((SavableSingleton<SaveData>.Instance.heroLevel + heroLevelUpContent.levelCount) % 100) == (99))
                {
                    heroLevelUpContent.nowNeedGold = DamageCalcMaster.CalcBairitu(heroLevelUpContent.nowNeedGold, goldUpRate * BAISU_GOLD * 10f);
                    heroLevelUpContent.nowAddDamage = DamageCalcMaster.CalcBairitu(heroLevelUpContent.nowAddDamage, damageUpRate * BAISU_DAMAGE * 10f);
                }
                else
                {
                    heroLevelUpContent.nowNeedGold = DamageCalcMaster.CalcBairitu(heroLevelUpContent.nowNeedGold, goldUpRate * BAISU_GOLD);
                    heroLevelUpContent.nowAddDamage = DamageCalcMaster.CalcBairitu(heroLevelUpContent.nowAddDamage, damageUpRate * BAISU_DAMAGE);
                }
            }
            else
            {
                heroLevelUpContent.nowNeedGold = DamageCalcMaster.CalcBairitu(heroLevelUpContent.nowNeedGold, goldUpRate);
                heroLevelUpContent.nowAddDamage = DamageCalcMaster.CalcBairitu(heroLevelUpContent.nowAddDamage, damageUpRate);
            }
            heroLevelUpContent.totalNeedGold = DamageCalcMaster.CalcPlus(heroLevelUpContent.totalNeedGold, heroLevelUpContent.nowNeedGold);
            heroLevelUpContent.levelCount++;
        }
        while (DamageCalcMaster.CalcBool(SavableSingleton<SaveData>.Instance.goldSet, heroLevelUpContent.totalNeedGold) &&
            SavableSingleton<SaveData>.Instance.levelUpTani > heroLevelUpContent.levelCount);

        // One step was taken, so its cost stays in the totals and isEnableLevelUp records whether
        // CalcBool accepts the saved gold against it. With levelUpTani 1 the loop always ends
        // here.
        if (heroLevelUpContent.levelCount == 1)
        {
            heroLevelUpContent.isEnableLevelUp = DamageCalcMaster.CalcBool(SavableSingleton<SaveData>.Instance.goldSet, heroLevelUpContent.totalNeedGold);
            heroLevelUpContent.nowAddDamage = DamageCalcMaster.CalcMainasu(heroLevelUpContent.nowAddDamage, heroDamageSet);
        }
        else
        {
            // More than one step was taken, so the last step is backed out. nowAddDamage becomes
            // totalAddDamage (the value before that step) minus the current damage, levelCount
            // drops by one, and the step's cost leaves totalNeedGold. nowNeedGold is then given
            // preNeedGold through CalcInput.
            heroLevelUpContent.nowAddDamage = DamageCalcMaster.CalcMainasu(heroLevelUpContent.totalAddDamage, heroDamageSet);
            heroLevelUpContent.levelCount--;
            heroLevelUpContent.totalNeedGold = DamageCalcMaster.CalcMainasu(heroLevelUpContent.totalNeedGold, heroLevelUpContent.nowNeedGold);
            heroLevelUpContent.isEnableLevelUp = true;
            DamageCalcMaster.CalcInput(heroLevelUpContent.nowNeedGold, preNeedGold);
        }
    }

    /// <summary>
    /// 配下を上げれるレベルまで上げた時の効果
    /// </summary>
    /// <param name="num">配下の番号</param>
    public void CheckFriendLevelUp(int num)
    {
        // Works like CheckHeroLevelUp for one friend and writes into
        // friendLevelUpContentList[num]. It uses the friend's master rates, and friendLevel +
        // levelCount for the tenth and hundredth tests.
        FriendMaster friendMaster = CommonCanvas.s_CommonCanvas.friendMasterTable.All[num];
        friendLevelUpContentList[num] = new LevelUpContent();
        friendLevelUpContentList[num].levelCount = 0;
        friendLevelUpContentList[num].totalNeedGold = new DamageSet();
        friendLevelUpContentList[num].nowNeedGold = new DamageSet(friendMaster.goldSet.rate, friendMaster.goldSet.damage);
        friendLevelUpContentList[num].totalAddDamage = new DamageSet();
        friendLevelUpContentList[num].nowAddDamage = new DamageSet(friendMaster.damageSet.rate, friendMaster.damageSet.damage);

        DamageSet preNeedGold = new DamageSet();

        // As in FriendDataInit, only damage gets the stage bonus; gold steps use GoldUpRate
        // unchanged.
        float damageUpRate = friendMaster.DamageUpRate + Mathf.Min(SavableSingleton<SaveData>.Instance.preStageCount, 10000) / 1000f;
        do
        {
            friendLevelUpContentList[num].totalAddDamage = friendLevelUpContentList[num].nowAddDamage;
            preNeedGold = new DamageSet(friendLevelUpContentList[num].nowNeedGold.rate, friendLevelUpContentList[num].nowNeedGold.damage);

            if (((SavableSingleton<SaveData>.Instance.friendDataList[num].friendLevel + friendLevelUpContentList[num].levelCount) % 10) == 9)
            {
                if (((SavableSingleton<SaveData>.Instance.friendDataList[num].friendLevel + friendLevelUpContentList[num].levelCount) % 100) == (99))
                {
                    friendLevelUpContentList[num].nowNeedGold = DamageCalcMaster.CalcBairitu(friendLevelUpContentList[num].nowNeedGold, friendMaster.GoldUpRate * BAISU_GOLD * 10f);
                    friendLevelUpContentList[num].nowAddDamage = DamageCalcMaster.CalcBairitu(friendLevelUpContentList[num].nowAddDamage, damageUpRate * BAISU_DAMAGE * 10f);

                }
                else
                {
                    friendLevelUpContentList[num].nowNeedGold = DamageCalcMaster.CalcBairitu(friendLevelUpContentList[num].nowNeedGold, friendMaster.GoldUpRate * BAISU_GOLD);
                    friendLevelUpContentList[num].nowAddDamage = DamageCalcMaster.CalcBairitu(friendLevelUpContentList[num].nowAddDamage, damageUpRate * BAISU_DAMAGE);
                }
            }
            else
            {
                friendLevelUpContentList[num].nowNeedGold = DamageCalcMaster.CalcBairitu(friendLevelUpContentList[num].nowNeedGold, friendMaster.GoldUpRate);
                friendLevelUpContentList[num].nowAddDamage = DamageCalcMaster.CalcBairitu(friendLevelUpContentList[num].nowAddDamage, damageUpRate);
            }
            friendLevelUpContentList[num].totalNeedGold = DamageCalcMaster.CalcPlus(friendLevelUpContentList[num].totalNeedGold, friendLevelUpContentList[num].nowNeedGold);
            friendLevelUpContentList[num].levelCount++;
        }
        while (DamageCalcMaster.CalcBool(SavableSingleton<SaveData>.Instance.goldSet, friendLevelUpContentList[num].totalNeedGold) &&
            SavableSingleton<SaveData>.Instance.levelUpTani > friendLevelUpContentList[num].levelCount);

        // Outcomes are handled as for the hero. A single step keeps its cost and tests
        // affordability, while a longer run drops the last step and marks the level up as enabled.
        if (friendLevelUpContentList[num].levelCount == 1)
        {
            friendLevelUpContentList[num].isEnableLevelUp = DamageCalcMaster.CalcBool(SavableSingleton<SaveData>.Instance.goldSet, friendLevelUpContentList[num].totalNeedGold);
            friendLevelUpContentList[num].nowAddDamage = DamageCalcMaster.CalcMainasu(friendLevelUpContentList[num].nowAddDamage, friendMaster.damageSet);
        }
        else
        {
            friendLevelUpContentList[num].nowAddDamage = DamageCalcMaster.CalcMainasu(friendLevelUpContentList[num].totalAddDamage, friendMaster.damageSet);
            friendLevelUpContentList[num].levelCount--;
            friendLevelUpContentList[num].totalNeedGold = DamageCalcMaster.CalcMainasu(friendLevelUpContentList[num].totalNeedGold, friendLevelUpContentList[num].nowNeedGold);
            friendLevelUpContentList[num].isEnableLevelUp = true;
            DamageCalcMaster.CalcInput(friendLevelUpContentList[num].nowNeedGold, preNeedGold);
        }
    }

    /// <summary>
    /// 配下の攻撃ダメージを計測メソッド
    /// </summary>
    /// <param name="friendNum">配下の番号</param>
    public void FriendAttack(int friendNum)
    {
        CommonCanvas.s_CommonCanvas.mainPanel.FriendDamage(friendNum);
    }

    /// <summary>
    /// 主人公のダメージ計測メソッド
    /// </summary>
    /// <returns>ダメージ計測値</returns>
    public DamageSet CalcHeroDamage()
    {
        // Works on a copy so heroDamageSet itself is not scaled. The first rate is getAvatarAmount
        // − 1, which is 0 with one avatar and 2 with three.
        DamageSet examDamageSet = new DamageSet(heroDamageSet.rate, heroDamageSet.damage);
        examDamageSet = DamageCalcMaster.CalcBairitu(examDamageSet, SavableSingleton<SaveData>.Instance.getAvatarAmount - 1);
        // Ability entries 5, 23 and 24 are summed and scaled by the avatar count. A sum of 0.3
        // with 3 avatars gives 0.9 as the second rate.
        float abilityTotal = (Ability.totalAbilityList[5] + Ability.totalAbilityList[23] + Ability.totalAbilityList[24]) *
            SavableSingleton<SaveData>.Instance.getAvatarAmount;
        examDamageSet = DamageCalcMaster.CalcBairitu(examDamageSet, abilityTotal);
        return examDamageSet;       
    }

    /// <summary>
    /// 配下のダメージ計測メソッド
    /// </summary>
    /// <param name="friendNum">配下の番号</param>
    /// <returns>ダメージ計測値</returns>
    public DamageSet CalcFriendDamage(int friendNum) // スキル効果を加味していない
    {
        FriendMaster friendMaster = CommonCanvas.s_CommonCanvas.friendMasterTable.All[friendNum];
        DamageSet examDamageSet = new DamageSet(friendMaster.damageSet.rate, friendMaster.damageSet.damage);
        // kyokaLevel is used directly as a rate and again inside (kyokaLevel + 1). With kyokaLevel
        // 2 and an ability sum of 0.5, the two rates are 2 and 1.5.
        float kyokaBaisu = SavableSingleton<SaveData>.Instance.friendDataList[friendNum].kyokaLevel;
        examDamageSet = DamageCalcMaster.CalcBairitu(examDamageSet, kyokaBaisu);
        // The ability index ZokuseiNumber comes from the friend's master entry, and entry 7 is
        // added for every friend.
        float zokuseiKyouka = Ability.totalAbilityList[friendMaster.ZokuseiNumber] + Ability.totalAbilityList[7];
        float zokuseiKyokaBairitu = zokuseiKyouka * (kyokaBaisu + 1);
        examDamageSet = DamageCalcMaster.CalcBairitu(examDamageSet, zokuseiKyokaBairitu);

        return examDamageSet;
    }
}
