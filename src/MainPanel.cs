/*
 * Runs the main battle screen for the current map. It spawns each enemy, turns hero taps and
 * friend attacks into damage (or, against certain area-boss attribute slots, into healing), and
 * settles kills, gold, item drops and timed boss fights. Enemy state lives in three DamageSet
 * fields: d is current HP, maxD is full HP and addGold is the reward. maxD and addGold grow per
 * stage from enemyMaster's up-rates, and Init must run first because it loads enemyMaster and
 * builds them. Boss fights copy maxD and addGold into taihiD and taihiAddGold, and bossDeath
 * restores them whether the boss is beaten or Update's timer runs out. Damage is gated by the
 * static isTapEnable, which coroutines switch back on after each death and spawn animation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Other classes can read the public static flags below to see the battle mode. Per-enemy numbers
/// stay in private DamageSet fields that only this class changes.
/// </summary>
public class MainPanel : MonoBehaviour {

    //パーティクル、テキストプール
    [SerializeField]
    public DamageTextPool damageTextPool;
    [SerializeField]
    public DamageTextPool criticalDamageTextPool;
    [SerializeField]
    public DamageTextPool friendDamageTextPool;
    [SerializeField]
    public DamageTextPool goldTextPool;
    [SerializeField]
    public EffectPool tapEffectPool;

    //敵の画像
    [SerializeField]
    public Image enemyImage;
    //今戦ってるマップ名
    [SerializeField]
    public Image mapImage;

    //敵の状態を変更するアニメを持ってるAnimator
    [SerializeField]
    public Animator anim;
    //敵を倒した時のゴールド
    [SerializeField]
    public GameObject deathGold;

    //フレンドの背景
    [SerializeField]
    public Transform friendBG;
    //フレンドの立ち絵を更新
    [HideInInspector]
    public FriendImage[] friendImageObjectList;

    //タップしていいかどうか
    public static bool isTapEnable;
    //今現在ボス戦かどうか
    public static bool isBossBattle;
    //今現在エリアボス戦かどうか
    public static bool isAreaBossBattle;
    //今の敵がレア敵化どうか
    public static int isRareEnemyBoolInt;

    //現在の敵情報を保持する変数
    DamageSet d;
    /// <summary>
    /// Full HP of the current enemy. EnemyCreate copies it into d on every spawn, and it grows by
    /// HpUpRate each time the stage count advances to a value not ending in 9.
    /// </summary>
    DamageSet maxD;
    /// <summary>
    /// Base gold for a kill. DeathCheck copies it into a local before applying multipliers, so kill
    /// bonuses never compound into it.
    /// </summary>
    DamageSet addGold;

    //ボスの再挑戦用情報
    DamageSet taihiD;
    /// <summary>
    /// taihiD and taihiAddGold are snapshots taken just before a boss rescales maxD and addGold, so
    /// that bossDeath can put the normal stage values back.
    /// </summary>
    DamageSet taihiAddGold;

    /// <summary>
    /// Master row for the current map, set in Init. EnemyCreate, CreateBoss, SetNowStageEnemy and
    /// DeathCheck all read MaxStage and the rates from it, so none of them can run before Init.
    /// </summary>
    EnemyMaster enemyMaster;

    //ボス戦の制限時間
    private float bossTimer;
    //ボス戦の最大制限時間
    private float maxBossTime;

    //ボスと戦う前かどうか
    private bool isWaitBossBattle;

    //敵の画像情報を保持する
    private Sprite[] enemyImageList;

    //レア敵の画像
    Sprite rareEnemy1;
    Sprite rareEnemy2;
    Sprite rareEnemy3;

    /// <summary>
    /// Holds the respawn coroutine started by DeathCheck. PressBossBattleButton and CreateAreaBoss
    /// stop it so a pending respawn cannot replace the boss they are setting up. EnemyReCreate
    /// clears it when it finishes.
    /// </summary>
    private Coroutine cor;

    //ボス敵の表示サイズ
    Vector3 bossSize;
    //エリアボス敵の表示サイズ
    Vector3 areaBossSize;
    //レア敵化時の表示サイズ
    Vector3 rareSize;

    //エリアボスの属性保持用
    private int[] areaBossZokuseiList = new int[6];

    //ダメージテキストの色
    private Color32 damageColor;
    /// <summary>
    /// Used instead of damageColor when an attack heals an area boss rather than hurting it.
    /// </summary>
    private Color32 heelColor;

    /// <summary>
    /// Sets the fixed colours and scales, loads the three rare-enemy sprites, and gathers the
    /// FriendImage from every direct child of friendBG in child order. Index i in
    /// friendImageObjectList therefore matches the i-th child and the friendNum passed to
    /// FriendDamage and SetFriendImage.
    /// </summary>
    void Awake() {
        damageColor = new Color32(255, 30, 30, 255);
        heelColor = new Color32(30, 30, 255, 255);

        // These scales go on enemyImage's parent. SetEnemySprite sets it back to Vector3.one for
        // normal enemies.
        bossSize = new Vector3(1.8f, 1.8f, 1.8f);
        areaBossSize = new Vector3(2.1f, 2.1f, 2.1f);
        rareSize = new Vector3(1.6f, 1.6f, 1.6f);

        rareEnemy1 = Resources.Load<Sprite>("Enemy/900");
        rareEnemy2 = Resources.Load<Sprite>("Enemy/901");
        rareEnemy3 = Resources.Load<Sprite>("Enemy/902");

        //立ち絵コンポーネントをFriendImageObjectに格納
        friendImageObjectList = new FriendImage[friendBG.childCount];
        // Enumerating a Transform visits its direct children in hierarchy order, and i is the slot
        // for each.
        int i = 0;
        foreach (Transform t in friendBG) {
            friendImageObjectList[i] = t.GetComponent<FriendImage>();
            i++;
        }
    }

    /// <summary>
    /// The boss countdown runs only while taps are enabled and TaisenPanel.isTaisenNow is false.
    /// The timer therefore pauses during the death and spawn waits and while that mode is on.
    /// </summary>
    void Update() {
        if (isTapEnable && !TaisenPanel.isTaisenNow) {
            if (isBossBattle || isAreaBossBattle) {
                bossTimer -= Time.deltaTime;
                //制限時間0以下じゃボス戦おわり
                if (bossTimer <= 0) {
                    // BossLose sets isTapEnable to false, so this fires once and the countdown
                    // stops from the next frame.
                    BossLose();
                }

                //ゲージの消費調整
                float gage = bossTimer / maxBossTime;
                // The bar fill is the fraction of time left. For example, 2.5 s left of a 10 s
                // limit gives 0.25.
                Header.s_header.SetTimeBar(gage, bossTimer);
            }
        }
    }

    //ボス戦に失敗した時
    public void BossLose() {
        //valueを戻してタップをできなくする
        //敵の画像をベースに変更
        bossTimer = 0;
        // Clearing isBossBattle here, and isAreaBossBattle below, stops the Update countdown and
        // makes DeathCheck and ZokuseiCheck treat the next enemy as normal.
        isBossBattle = false;

        // Losing to an area boss puts BGM 0 back, resets the footer, increments koukokuAmount and
        // shows an interstitial through AdmobManager. The stage count is not touched in this
        // branch.
        if (isAreaBossBattle) {
            //BGMを戻すよ
            SoundManager.Instance.PlayBGM(0);
            //エリアの最終ステージになったのでフッターボタン変化
            CommonCanvas.s_CommonCanvas.footerPanel.CheckAreaBossBattle(false);
            isAreaBossBattle = false;

            //広告カウントを増やす
            SavableSingleton<SaveData>.Instance.koukokuAmount++;
            CommonCanvas.s_CommonCanvas.GetComponent<AdmobManager>().ShowInter();
        } else {
            //ボス戦に挑むボタンを押せるように戻してやる
            SavableSingleton<SaveData>.Instance.stageNumberList[SavableSingleton<SaveData>.Instance.nowMapNumber]--;
            // The decrement undoes the step that put the count on the boss slot. isWaitBossBattle
            // then makes EnemyCreate spawn a normal enemy with the boss button instead. For
            // example, 9 drops to 8, and later kills do not advance it because DeathCheck skips
            // advancing while waiting.
            isWaitBossBattle = true;
        }

        //base状態に戻しタップ閉じる
        bossDeath();
        isTapEnable = false;
        anim.SetBool("isDeath", true);
        // This respawn is not stored in cor.
        StartCoroutine(EnemyReCreate());
    }

    //最初に呼ばれる
    public void Init() {
        //ボス戦を終了する
        isBossBattle = false;
        // Clears every boss mode and hides the boss UI, so Init can be called again when the map
        // changes without leftover fight state.
        isWaitBossBattle = false;
        isAreaBossBattle = false;
        CommonCanvas.s_CommonCanvas.footerPanel.CheckAreaBossBattle(false);
        Header.s_header.timeBG.SetActive(false);
        Header.s_header.bossLoseButton.gameObject.SetActive(false);
        Header.s_header.bossBattleButton.gameObject.SetActive(false);

        // d only gets its value when EnemyCreate copies maxD into it.
        d = new DamageSet();
        //現在選択しているマップの敵情報を取得
        enemyMaster = CommonCanvas.s_CommonCanvas.enemyMasterTable.All[SavableSingleton<SaveData>.Instance.nowMapNumber];
        //今のマップの写真を変更する
        mapImage.sprite = Resources.Load<Sprite>("Map/" + enemyMaster.MapImageNumber);
        // The name is taken from the localized name list by CommonCanvas.LOCALIZE_NUMBER.
        Header.s_header.SetMapNameText(enemyMaster.NameList_Map[CommonCanvas.LOCALIZE_NUMBER]);

        //maxDamageの初期化
        maxD = new DamageSet(enemyMaster.HpRate, enemyMaster.HpAmount);
        // maxD and addGold start at the map's base values. SetNowStageEnemy then scales them to
        // the saved stage count, which must happen before EnemyCreate copies maxD into d.
        addGold = new DamageSet(enemyMaster.GoldRate, enemyMaster.GoldAmount);

        // This step may also lower the saved count by one if it sits on a boss slot, so
        // EnemyCreate below spawns the normal enemy before the boss.
        SetNowStageEnemy();

        //今戦っている相手の画像をセットする
        SetEnemyImageList(SavableSingleton<SaveData>.Instance.nowMapNumber);
        // Needs enemyImageList from the line above, because normal enemies pick their sprite from
        // it.
        EnemyCreate();

        //立ち絵、ダメージテキストを初期化する
        for (int i = 0; i < friendImageObjectList.Length; i++) {
            // Each FriendImage gets its own index.
            friendImageObjectList[i].Init(i);
        }
        // Shows or hides the friend area according to the saved setting.
        SetFriendImageParent();
    }

    //フレンドパネルのオンオフをセットする
    public void SetFriendImageParent() {
        // Only the value 1 shows the friend background. Any other value hides it.
        if (SavableSingleton<SaveData>.Instance.friendImageBoolInt == 1) {
            friendBG.gameObject.SetActive(true);
        } else {
            friendBG.gameObject.SetActive(false);
        }
    }

    public void TaisenInit() {
        // Hands the switch to that mode over to the header.
        Header.s_header.SetTaisenScene();
    }

    //ガチャで手に入れた時に表示を更新
    public void SetFriendImage(int num) {
        // num must be below friendBG's child count, because the list was sized from the children
        // in Awake.
        friendImageObjectList[num].Init(num);
    }

    //今戦っている敵の画像を全て取得
    private void SetEnemyImageList(int mapNum) {
        // Loads every sprite under "Enemy/" plus the map number. SetEnemySprite picks one at
        // random for each normal enemy.
        enemyImageList = Resources.LoadAll<Sprite>("Enemy/" + mapNum);
    }

    //敵の画像を更新する部分(レアモンスターチェック)
    void SetEnemySprite() {
        // A single roll r in [0,100] is compared with three nested percent thresholds. r below 1 +
        // ability 20 gives a rare enemy, r below 0.1 + ability 21 raises it to tier 2, and r below
        // ability 22 raises it to tier 3. With zero bonuses, r = 0.5 gives tier 1 and r = 0.05
        // gives tier 2, while tier 3 cannot occur because 0 > r is never true.
        float f = 1.0f + Ability.totalAbilityList[20];
        float r = UnityEngine.Random.Range(0.0f, 100f);
        if (f > r) {
            float Limit = 0.1f + Ability.totalAbilityList[21];
            if (Limit > r) {
                float Limit2 = Ability.totalAbilityList[22];
                if (Limit2 > r) {
                    isRareEnemyBoolInt = 3;
                    // Every rare tier uses the same rareSize scale on the parent. Only the sprite
                    // differs.
                    enemyImage.transform.parent.localScale = rareSize;
                    enemyImage.sprite = rareEnemy3;
                } else {
                    isRareEnemyBoolInt = 2;
                    enemyImage.transform.parent.localScale = rareSize;
                    enemyImage.sprite = rareEnemy2;
                }
            } else {
                isRareEnemyBoolInt = 1;
                enemyImage.transform.parent.localScale = rareSize;
                enemyImage.sprite = rareEnemy1;
            }
        } else {
            // The tier stored here is read by DeathCheck to pick the reward multiplier, and
            // DeathCheck resets it to 0 afterwards.
            isRareEnemyBoolInt = 0;
            enemyImage.transform.parent.localScale = Vector3.one;

            int num = UnityEngine.Random.Range(0, enemyImageList.Length);
            enemyImage.sprite = enemyImageList[num];
        }
    }

    //敵の生成、現在のステージ数を確認し敵を作成する
    public void EnemyCreate() {
        //現在のマップの削除カウントを取得
        int stage = SavableSingleton<SaveData>.Instance.stageNumberList[SavableSingleton<SaveData>.Instance.nowMapNumber] + 1;
        //ステージ数が最大ステージ数以下なら
        if (SavableSingleton<SaveData>.Instance.stageNumberList[SavableSingleton<SaveData>.Instance.nowMapNumber] < enemyMaster.MaxStage) {
            //マップが一定ステージ走り終えてるかのチェック
            if (SavableSingleton<SaveData>.Instance.nowMapNumber == 14) {
                // On map number 14 the header shows ??? as the stage total. Apart from that, these
                // three cases match the else branch below.
                if (isWaitBossBattle) {
                    // The displayed stage is one more than the saved count, so a count of 8 shows
                    // 9.
                    Header.s_header.SetStage(stage.ToString() + "/???", string.Empty);
                    SetEnemySprite();

                    // In waiting mode a normal enemy spawns, and the boss battle button appears
                    // instead of the lose button.
                    Header.s_header.bossLoseButton.gameObject.SetActive(false);
                    Header.s_header.bossBattleButton.gameObject.SetActive(true);
                } else if (SavableSingleton<SaveData>.Instance.stageNumberList[SavableSingleton<SaveData>.Instance.nowMapNumber] % 10 == 9) {
                    // A saved count ending in 9 (9, 19, ...) is the boss slot. For example, a
                    // count of 9 shows stage 10 with the boss name, and CreateBoss swaps in the
                    // boss sprite and HP.
                    Header.s_header.SetStage(stage.ToString() + "/ ???", enemyMaster.NameList_Boss[CommonCanvas.LOCALIZE_NUMBER]);
                    CreateBoss();
                } else {
                    Header.s_header.SetStage(stage.ToString() + "/ ???", string.Empty);
                    SetEnemySprite();
                }
            } else {
                if (isWaitBossBattle) {
                    // The header shows the stage against the map's MaxStage, for example 5/30.
                    Header.s_header.SetStage(stage.ToString() + "/" + enemyMaster.MaxStage, string.Empty);
                    SetEnemySprite();

                    Header.s_header.bossLoseButton.gameObject.SetActive(false);
                    Header.s_header.bossBattleButton.gameObject.SetActive(true);
                } else if (SavableSingleton<SaveData>.Instance.stageNumberList[SavableSingleton<SaveData>.Instance.nowMapNumber] % 10 == 9) {
                    // CreateBoss runs before the lines after this if-block, so the d reset there
                    // picks up the boss HP.
                    Header.s_header.SetStage(stage.ToString() + "/" + enemyMaster.MaxStage, enemyMaster.NameList_Boss[CommonCanvas.LOCALIZE_NUMBER]);
                    CreateBoss();
                } else {
                    // A normal or rare enemy for an ordinary stage.
                    Header.s_header.SetStage(stage.ToString() + "/" + enemyMaster.MaxStage, string.Empty);
                    SetEnemySprite();
                }
            }
        } else {
            //Clear状態なら
            SetEnemySprite();
            // Once the count reaches MaxStage, enemies keep spawning, but DeathCheck no longer
            // advances the count or grows HP.
            Header.s_header.SetStage("CLEAR!", string.Empty);
        }
        // Resets current HP to full for whatever was just chosen, boss or not, and shows a full
        // bar.
        DamageCalcMaster.CalcInput(d, maxD);
        Header.s_header.SetEnemyHpBar(1.0f, DamageCalcMaster.CalcTani(d));

        //コルーチンでアニメーションを待ってあげる
        anim.SetBool("isDeath", false);
        // Clearing isDeath plays the spawn animation, and taps come back on only after
        // SetTapEnable's delay.
        StartCoroutine(SetTapEnable());
    }

    //コルーチンで少し待ってあげる
    IEnumerator EnemyReCreate() {
        // The delay shrinks as preStageCount rises: 0.5 − min(0.47, preStageCount / 200). A count
        // of 40 gives 0.3 s, and any count of 94 or more gives the 0.03 s floor.
        yield return new WaitForSeconds(0.5f - Mathf.Min(0.47f, SavableSingleton<SaveData>.Instance.preStageCount / 200f));
        EnemyCreate();
        // Clearing cor tells the boss buttons there is no pending respawn left to stop.
        cor = null;
    }

    //少しwait
    IEnumerator SetTapEnable() {
        // Uses the same formula as EnemyReCreate, so taps re-enable one delay after the spawn.
        yield return new WaitForSeconds(0.5f - Mathf.Min(0.47f, SavableSingleton<SaveData>.Instance.preStageCount / 200f));
        isTapEnable = true;
        // Hides the death gold that DeathCheck showed.
        deathGold.SetActive(false);
    }

    //ボス戦開始
    public void PressBossBattleButton() {
        //音
        SoundManager.Instance.PlaySE(0);

        // Stops a kill's pending respawn so that only the respawn started below runs.
        if (cor != null) {
            StopCoroutine(cor);
        }
        isTapEnable = false;
        isWaitBossBattle = false;
        // Plays the death animation on the current normal enemy before the boss appears.
        anim.SetBool("isDeath", true);
        Header.s_header.bossLoseButton.gameObject.SetActive(false);
        Header.s_header.bossBattleButton.gameObject.SetActive(false);
        // Puts the count back on the boss slot, capped at MaxStage. For example, 8 becomes 9. With
        // isWaitBossBattle now false, the next EnemyCreate sees 9 % 10 == 9 and calls CreateBoss.
        SavableSingleton<SaveData>.Instance.stageNumberList[SavableSingleton<SaveData>.Instance.nowMapNumber] = Math.Min(SavableSingleton<SaveData>.Instance.stageNumberList[SavableSingleton<SaveData>.Instance.nowMapNumber] + 1, enemyMaster.MaxStage);
        StartCoroutine(EnemyReCreate());
    }

    //ボス生成
    public void CreateBoss() {
        //死んだ時の敵のhpに戻すよう
        taihiD = new DamageSet(maxD.rate, maxD.damage);
        taihiAddGold = new DamageSet(addGold.rate, addGold.damage);

        //大きさをちょっと大きめに
        enemyImage.transform.parent.localScale = bossSize;

        //sprite反映する
        enemyImage.sprite = Resources.Load<Sprite>("Boss/" + SavableSingleton<SaveData>.Instance.nowMapNumber);
        //ボスのHP反映
        maxD = DamageCalcMaster.CalcBairitu(maxD, enemyMaster.BossRate);

        //バフ補正でHPを減らすことができる
        float totalDownRate = Math.Max(-0.99f, -Ability.totalAbilityList[12]);
        // The HP cut from ability 12 is passed in negated and held at no less than −0.99. d is not
        // set here; EnemyCreate copies maxD into d after this method returns.
        maxD = DamageCalcMaster.CalcBairitu(maxD, totalDownRate);
        //ボスのドロップ反映
        addGold = DamageCalcMaster.CalcBairitu(addGold, enemyMaster.BossRate);

        //制限時間
        bossTimer = maxBossTime = 10.0f;

        //タイマーを起動、ボタンオフセット
        Header.s_header.bossLoseButton.gameObject.SetActive(true);
        // Normal bosses always get a fixed 10 s limit, and the lose button is shown during the
        // fight.
        Header.s_header.bossBattleButton.gameObject.SetActive(false);
        Header.s_header.SetTimeBar(1.0f, bossTimer);
        Header.s_header.timeBG.SetActive(true);
        // Set last. Update starts counting down once SetTapEnable turns taps back on.
        isBossBattle = true;
    }

    //エリアボスを生成する
    public void CreateAreaBoss(int areaBossNum) {
        //エリアボス用のエフェクト生成(時間少し止める)
        CommonCanvas.s_CommonCanvas.AddEffect((GameObject)Resources.Load("Effect/DangerPanel"));
        // Plays the warning effect and sound. SetAreaBoss stops the sound when the boss appears.
        SoundManager.Instance.PlayLongSE(3);

        // This flag lets ZokuseiCheck return true and sends BossLose and DeathCheck down their
        // area-boss branches.
        isAreaBossBattle = true;
        // Taps stay off until SetAreaBoss and then SetTapEnable have both waited.
        isTapEnable = false;
        //エリアボス用死んだ後の敵演出
        anim.SetBool("isDeath", true);

        //起動中のコルーチンがあれば止める
        if (cor != null) {
            // A pending respawn from the last kill would otherwise replace the area boss with a
            // normal enemy.
            StopCoroutine(cor);
        }

        //死んだ時の敵のhpに戻すよう
        taihiD = new DamageSet(maxD.rate, maxD.damage);
        // These snapshots hold the normal stage values that bossDeath puts back after the fight.
        taihiAddGold = new DamageSet(addGold.rate, addGold.damage);

        //エリアボスの情報を取得
        BossMaster bossMaster = CommonCanvas.s_CommonCanvas.bossMasterTable.All[areaBossNum];
        //HPを判定
        DamageCalcMaster.CalcInput(maxD, bossMaster.damageSet);

        //バフ補正でHPを減らすことができる
        float totalDownRate = Math.Max(-0.99f, -Ability.totalAbilityList[13]);
        // HP comes from the boss row and is then cut by ability 13, held at no less than −0.99 as
        // in CreateBoss.
        maxD = DamageCalcMaster.CalcBairitu(maxD, totalDownRate);

        //ドロップ情報
        DamageCalcMaster.CalcInput(addGold, bossMaster.goldSet);

        //現在の敵のhpを更新
        DamageCalcMaster.CalcInput(d, maxD);
        // The limit is the row's LimitTime plus ability 19. For example, 30 + 5 gives 35 s, and it
        // is also stored as maxBossTime so the time bar starts full.
        float timer = bossMaster.LimitTime + Ability.totalAbilityList[19];
        bossTimer = maxBossTime = timer;

        // Per-attribute flags for this boss. A 1 in slot 5 makes hero taps heal, and a 1 at a
        // friend's ZokuseiNumber makes that friend heal. ZokuseiCheck ignores them once
        // isAreaBossBattle is false.
        areaBossZokuseiList = bossMaster.ZokuseiList;

        //ボスのボタンを隠す
        Header.s_header.bossLoseButton.gameObject.SetActive(false);
        // Both boss buttons stay hidden for area bosses, so the only way to lose is the timer.
        Header.s_header.bossBattleButton.gameObject.SetActive(false);
        Header.s_header.SetTimeBar(1.0f, bossTimer);
        Header.s_header.timeBG.SetActive(true);

        //エリアボスの情報変更
        Header.s_header.SetStage("エリアボス", bossMaster.NameList[CommonCanvas.LOCALIZE_NUMBER]);
        // d was already set to the boss HP above, so the bar shows it full before the sprite
        // appears.
        Header.s_header.SetEnemyHpBar(1.0f, DamageCalcMaster.CalcTani(d));

        //画像セット
        Sprite sp = Resources.Load<Sprite>("AreaBoss/" + bossMaster.BossNumber);
        // The sprite is applied after a delay, while the death animation and warning effect play.
        StartCoroutine(SetAreaBoss(sp));
    }

    //少しwaitしてあげる
    IEnumerator SetAreaBoss(Sprite s) {
        // After 1.2 s this stops the warning sound, applies the area-boss scale and sprite, plays
        // the spawn animation and then re-enables taps after the usual delay.
        yield return new WaitForSeconds(1.2f);
        SoundManager.Instance.StopLongSE();
        enemyImage.transform.parent.localScale = areaBossSize;
        enemyImage.sprite = s;
        anim.SetBool("isDeath", false);
        StartCoroutine(SetTapEnable());
    }

    //現在のステージ情報を取得する(主にドロップステータスを比較する際に、何ステージ走り終えているか保持しておきたい
    public void SetNowStageEnemy() {
        //もし現在のステージ状況がボスのならば、ボスを除き、0ステージ目の時は除く
        if (SavableSingleton<SaveData>.Instance.stageNumberList[SavableSingleton<SaveData>.Instance.nowMapNumber] % 10 == 9) {
            // When the saved count sits on a boss slot, it is moved back one so a fresh start
            // begins on the normal enemy before the boss. For example, 19 becomes 18. A count of 0
            // is left alone because 0 % 10 is not 9.
            SavableSingleton<SaveData>.Instance.stageNumberList[SavableSingleton<SaveData>.Instance.nowMapNumber]--;
        }

        //現在のステージ分のみHPを増やす処理を加えてあげる
        for (int i = 0; i < SavableSingleton<SaveData>.Instance.stageNumberList[SavableSingleton<SaveData>.Instance.nowMapNumber]; i++) {
            // Applies one HP and gold growth step per cleared stage, skipping indices ending in 9.
            // For a count not ending in 9 this matches the number of steps DeathCheck applies
            // while advancing to it. A count of 12 gives 11 steps, with index 9 skipped.
            if (i % 10 != 9) {
                maxD = DamageCalcMaster.CalcBairitu(maxD, enemyMaster.HpUpRate);
                addGold = DamageCalcMaster.CalcBairitu(addGold, enemyMaster.GoldUpRate);
            }
        }
    }

    /// <summary>
    /// タップ時の処理
    /// </summary>
    public void TapDamage() {
        // The tap effect, crystal counter and skill 1 gold all run even while taps are disabled.
        // Only the damage part needs isTapEnable.
        ShowTapEffect(tapEffectPool.transform.position);

        //crystalタップカウントをあげるとクリスタル処理
        SavableSingleton<SaveData>.Instance.tapCount++;
        SavableSingleton<SaveData>.Instance.totalTapCount++;
        // When tapCount passes the current threshold it resets to 0, 5 crystals are awarded, and a
        // new threshold is drawn from 300 to 1999, since the integer Range excludes its upper
        // bound.
        if (SavableSingleton<SaveData>.Instance.tapCount > SavableSingleton<SaveData>.Instance.crystalGetCount) {
            SavableSingleton<SaveData>.Instance.tapCount = 0;
            int rand = UnityEngine.Random.Range(300, 2000);
            SavableSingleton<SaveData>.Instance.crystalGetCount = rand;

            SoundManager.Instance.PlayLongSE(0);
            GameObject o = Instantiate((GameObject)Resources.Load("Effect/ItemGetEffect"),
                                               CommonCanvas.s_CommonCanvas.mainPanel.transform) as GameObject;
            ItemGetEffect ii = o.GetComponent<ItemGetEffect>();
            ii.Init(0);
            SavableSingleton<SaveData>.Instance.crystal += 5;
            CommonCanvas.s_CommonCanvas.footerPanel.SetCrystalText();
        }

        //クリスタルスキルの判定
        if (CommonCanvas.s_CommonCanvas.skillMaster.skillList[1].isUsing) {
            // While skill 1 is active, every tap earns gold: addGold is passed through CalcBairitu
            // with −0.9 and then again with the skill's power.
            DamageSet ds = DamageCalcMaster.CalcBairitu(addGold, -0.9f);
            DamageSet ds2 = new DamageSet(ds.rate, ds.damage);
            ds2 = DamageCalcMaster.CalcBairitu(ds2, CommonCanvas.s_CommonCanvas.skillMaster.skillList[1].skillPower);
            SavableSingleton<SaveData>.Instance.goldSet = DamageCalcMaster.CalcPlus(SavableSingleton<SaveData>.Instance.goldSet, ds2);
            ShowGoldText(goldTextPool.transform.position, "+" + DamageCalcMaster.CalcTani(ds2));
            Header.s_header.SetGold();
        }

        //もしタップ可能であればダメージを算出する
        if (isTapEnable) {
            //タップ時の敵のアニメーション
            enemyImage.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
            // The enemy is set to 1.1 scale and tweened back to 1 over 0.07 s for the hit squash.
            iTween.ScaleTo(enemyImage.gameObject, iTween.Hash("x", 1f, "y", 1f, "delay", 0, "time", 0.07f));


            //放ったタップのダメージを算出する
            DamageSet ds = CommonCanvas.s_CommonCanvas.characters.CalcHeroDamage();

            //スキルの効果適用
            if (CommonCanvas.s_CommonCanvas.skillMaster.skillList[0].isUsing) {
                // Skill 0 and skill 2 multiply the same ds one after the other, and the critical
                // multiplier is applied on top.
                ds = DamageCalcMaster.CalcBairitu(ds, CommonCanvas.s_CommonCanvas.skillMaster.skillList[0].skillPower);
            }
            if (CommonCanvas.s_CommonCanvas.skillMaster.skillList[2].isUsing) {
                CommonCanvas.s_CommonCanvas.skillMaster.skill2Effect.SetActive(true);

                ds = DamageCalcMaster.CalcBairitu(ds, CommonCanvas.s_CommonCanvas.skillMaster.skillList[2].skillPower);
                // Resets skill 2's usingTimer on every tap while the skill is active.
                CommonCanvas.s_CommonCanvas.skillMaster.skillList[2].usingTimer = 0.0f;
                SoundManager.Instance.PlayLongSE(2);
            }

            //クリティカル表示するかどうか
            float rand = UnityEngine.Random.Range(0f, 100f);
            bool isCritical = false;
            // The critical chance is in percent: 0.1 + ability 8, plus skill 4's power while that
            // skill is active. With no bonuses, about 1 tap in 1000 is critical.
            float f = 0.1f + Ability.totalAbilityList[8];
            if (CommonCanvas.s_CommonCanvas.skillMaster.skillList[4].isUsing) {
                f += CommonCanvas.s_CommonCanvas.skillMaster.skillList[4].skillPower;
            }
            // A critical hit always passes a fixed 10 to CalcBairitu.
            float criticalRate = 10.0f;
            if (rand <= f) {
                isCritical = true;
                ds = DamageCalcMaster.CalcBairitu(ds, criticalRate);
            }

            //現在戦っている敵の属性を確認する
            if (ZokuseiCheck(areaBossZokuseiList[5]) && !CommonCanvas.s_CommonCanvas.skillMaster.skillList[5].isUsing) {
                //回復
                d = DamageCalcMaster.CalcPlus(d, ds);
                //hpがマックス状態でなければ変動
                if (!DamageCalcMaster.CalcBool(maxD, d)) {
                    // Reaching here means an area boss with a 1 in slot 5 and skill 5 not active,
                    // so the tap heals it. When CalcBool(maxD, d) returns false, the healed d is
                    // overwritten with maxD, which keeps HP from going past full.
                    DamageCalcMaster.CalcInput(d, maxD);
                }
                Header.s_header.SetEnemyHpBar(DamageCalcMaster.CalcGage(maxD, d), DamageCalcMaster.CalcTani(d));
                if (isCritical) {
                    // Heals use the same popups as damage, only in heelColor.
                    ShowCriticalDamageText(damageTextPool.transform.position, DamageCalcMaster.CalcTani(ds), heelColor);
                } else {
                    ShowDamageText(damageTextPool.transform.position, DamageCalcMaster.CalcTani(ds), heelColor);
                }
            } else {
                //ダメージ
                d = DamageCalcMaster.CalcMainasu(d, ds);
                // The HP bar is updated before DeathCheck, so a killing blow shows the bar at its
                // new value.
                Header.s_header.SetEnemyHpBar(DamageCalcMaster.CalcGage(maxD, d), DamageCalcMaster.CalcTani(d));

                //敵の生死確認
                DeathCheck();
                // DeathCheck has already run by now and may have disabled taps and queued the
                // respawn. The popup still shows this tap's damage.
                if (isCritical) {
                    SoundManager.Instance.PlaySE(5);
                    ShowCriticalDamageText(damageTextPool.transform.position, DamageCalcMaster.CalcTani(ds), damageColor);
                } else {
                    // The integer Range excludes its upper bound, so a normal hit plays SE 3 or 4.
                    int r = UnityEngine.Random.Range(3, 5);
                    SoundManager.Instance.PlaySE(r);
                    ShowDamageText(damageTextPool.transform.position, DamageCalcMaster.CalcTani(ds), damageColor);
                }
            }
        } else {
            // Taps while disabled, for example during the death wait, only play SE 2.
            SoundManager.Instance.PlaySE(2);
        }
    }

    /// <summary>
    /// フレンドのダメージ処理
    /// </summary>
    public void FriendDamage(int friendNum) {
        // Friend attacks are dropped entirely while taps are disabled, including their popup.
        if (isTapEnable) {
            DamageSet ds = CommonCanvas.s_CommonCanvas.characters.CalcFriendDamage(friendNum);

            if (CommonCanvas.s_CommonCanvas.skillMaster.skillList[3].isUsing) {
                // Skill 3 multiplies only friend damage.
                ds = DamageCalcMaster.CalcBairitu(ds, CommonCanvas.s_CommonCanvas.skillMaster.skillList[3].skillPower);
            }

            //現在戦っている敵の属性を確認する
            if (ZokuseiCheck(areaBossZokuseiList[CommonCanvas.s_CommonCanvas.friendMasterTable.All[friendNum].ZokuseiNumber]) && !CommonCanvas.s_CommonCanvas.skillMaster.skillList[5].isUsing) {
                //回復
                d = DamageCalcMaster.CalcPlus(d, ds);
                //hpがマックス状態でなければ変動
                if (!DamageCalcMaster.CalcBool(maxD, d)) {
                    // The heal check uses the area boss's flag at this friend's ZokuseiNumber.
                    // Healed HP is capped the same way as in TapDamage.
                    DamageCalcMaster.CalcInput(d, maxD);
                }
                Header.s_header.SetEnemyHpBar(DamageCalcMaster.CalcGage(maxD, d), DamageCalcMaster.CalcTani(d));
                // The FriendImage gets the heal colour here, but the popup below uses damageColor
                // in both branches.
                friendImageObjectList[friendNum].Attack(ds, heelColor);
            } else {
                //ダメージ
                SoundManager.Instance.PlayOtherSE(0);
                // The sound plays before the HP change, and DeathCheck runs right after the bar
                // update.
                d = DamageCalcMaster.CalcMainasu(d, ds);
                Header.s_header.SetEnemyHpBar(DamageCalcMaster.CalcGage(maxD, d), DamageCalcMaster.CalcTani(d));

                //敵の生死確認
                DeathCheck();
                friendImageObjectList[friendNum].Attack(ds, damageColor);
            }
            // The friend popup comes from friendDamageTextPool through ShowFriendDamageText, which
            // adds a random offset to the given position.
            ShowFriendDamageText(damageTextPool.transform.position, DamageCalcMaster.CalcTani(ds), damageColor);
        }
    }

    /// <summary>
    /// Returns true only during an area boss fight and only for the flag value 1. Every other
    /// value, and every call outside an area boss fight, gives false.
    /// </summary>
    public bool ZokuseiCheck(int zNum) {
        if (isAreaBossBattle && zNum == 1) {
            return true;
        }
        return false;
    }

    //ボス戦死んだ時に呼ぶ処理
    private void bossDeath() {
        // Hides the boss timer and buttons. It then restores maxD and addGold, so CreateBoss or
        // CreateAreaBoss must have filled taihiD and taihiAddGold first.
        Header.s_header.timeBG.SetActive(false);
        Header.s_header.bossLoseButton.gameObject.SetActive(false);
        Header.s_header.bossBattleButton.gameObject.SetActive(false);

        maxD = new DamageSet(taihiD.rate, taihiD.damage);
        addGold = new DamageSet(taihiAddGold.rate, taihiAddGold.damage);
    }

    //PublicにしてるがスキルのダメージでHP0になった時対応のために公開中
    //敵に倒されたか敵を倒したか判断する
    public void DeathCheck() {
        // A kill happens once d drops to zero or below. Disabling taps at once stops further taps
        // and friend hits from reaching this check again before the respawn.
        if (d.damage <= 0) {

            isTapEnable = false;
            anim.SetBool("isDeath", true);
            deathGold.SetActive(true);

            // The reward works on a copy, so the multipliers below never change addGold itself.
            DamageSet ds = new DamageSet(addGold.rate, addGold.damage);

            if (isAreaBossBattle) {
                //BGMを戻すよ
                SoundManager.Instance.PlayBGM(0);

                SoundManager.Instance.PlayLongSE(1);
                iTween.ShakePosition(gameObject, iTween.Hash("y", 12, "x", 12, "time", 1.0f));

                //エリアボスに勝利時はドロップ上昇
                float upRate = Ability.totalAbilityList[6] + Ability.totalAbilityList[17];
                // An area boss kill multiplies the reward using abilities 6 and 17.
                ds = DamageCalcMaster.CalcBairitu(ds, upRate);

                //敵のオブジェクトを削除したら制限時間を戻す
                Destroy(BossObject.nowBattleBossObject);
                // Restores the normal stage HP and gold that were saved in CreateAreaBoss.
                bossDeath();

                // Clear time is the limit minus the time left. For example, a 35 s limit with 12 s
                // left gives 23 s. It is read here, before bossTimer is zeroed further down.
                float gekihaSec = maxBossTime - bossTimer;
                CommonCanvas.s_CommonCanvas.dialogPanel.OpenBossWinPanel(BossPanel.bossTableNumber, gekihaSec);

                //エリアの最終ステージになったのでフッターボタン変化
                CommonCanvas.s_CommonCanvas.footerPanel.CheckAreaBossBattle(false);
                isAreaBossBattle = false;

                //撃破出来たカウントを増やす
                SavableSingleton<SaveData>.Instance.areaBossGekihaCount++;

                //参考までに倒した称号も一緒に作っとくか
                SavableSingleton<SaveData>.Instance.bossWinList[CommonCanvas.s_CommonCanvas.bossMasterTable.All[BossPanel.bossTableNumber].BossNumber] = 1;
            } else {
                // レアドロップしてるかチェック
                float r = UnityEngine.Random.Range(0.0f, 100f);

                // Every kill except an area boss, normal bosses included, rolls for an equipment
                // drop at 0.1% plus ability 9.
                float Limit = 0.1f + Ability.totalAbilityList[9];
                if (r < Limit) {
                    SoundManager.Instance.PlayLongSE(0);

                    int num = DropSelect.SelectDropSoubiNumber(SavableSingleton<SaveData>.Instance.nowMapNumber);
                    GameObject o = Instantiate((GameObject)Resources.Load("Effect/ItemGetEffect"),
                                               CommonCanvas.s_CommonCanvas.mainPanel.transform) as GameObject;
                    ItemGetEffect ii = o.GetComponent<ItemGetEffect>();
                    ii.Init(1);

                    Header.s_header.soubiStok.GetSoubiStok(num);
                }

                // A normal boss kill ends the fight, restores the stage values and counts the
                // kill.
                if (isBossBattle) {
                    SoundManager.Instance.PlayLongSE(1);
                    iTween.ShakePosition(gameObject, iTween.Hash("y", 12, "x", 12, "time", 0.8f));

                    isBossBattle = false;
                    bossDeath();

                    SavableSingleton<SaveData>.Instance.bossGekihaCount++;

                    //ドロップした場合は上昇amount
                    float upRate = Ability.totalAbilityList[6] + Ability.totalAbilityList[15];
                    // The boss reward multiplier uses abilities 6 and 15.
                    ds = DamageCalcMaster.CalcBairitu(ds, upRate);

                    r = UnityEngine.Random.Range(0.0f, 100f);
                    // The chance of a kakera is 1% plus ability 10. While this map's kakera count
                    // is 0, it is set to 10%, or 100% on map 0, and the ability bonus is ignored.
                    float Limit2 = 1f + Ability.totalAbilityList[10];
                    if (SavableSingleton<SaveData>.Instance.bossKakeraList[SavableSingleton<SaveData>.Instance.nowMapNumber].kakera == 0) {
                        Limit2 = 10.0f;
                        if (SavableSingleton<SaveData>.Instance.nowMapNumber == 0) {
                            Limit2 = 100.0f;
                        }
                    }
                    if (r < Limit2) {
                        SoundManager.Instance.PlayLongSE(0);

                        GameObject o = Instantiate((GameObject)Resources.Load("Effect/BossKakeraEffect"), CommonCanvas.s_CommonCanvas.transform) as GameObject;
                        BossKakeraEffect bke = o.GetComponent<BossKakeraEffect>();
                        bke.Init(SavableSingleton<SaveData>.Instance.nowMapNumber);

                        // Adds one kakera for the current map.
                        SavableSingleton<SaveData>.Instance.bossKakeraList[SavableSingleton<SaveData>.Instance.nowMapNumber].kakera += 1;
                    }

                    //途中ボス戦で離脱していたときに備えて保存をここでもしてみる
                    SavableSingleton<SaveData>.Instance.Save();
                } else {
                    // The multiplier depends on the enemy's tier. With zero bonuses, tier 1 passes
                    // 10, tier 2 passes 100 and tier 3 passes 1000. Tier 0 uses only abilities 6
                    // and 14.
                    float rsRate = 0.0f;
                    if (isRareEnemyBoolInt == 0) {
                        //まずは通常敵死亡カウントをあげて
                        SavableSingleton<SaveData>.Instance.zakoGekihaCount++;

                        rsRate = Ability.totalAbilityList[6] + Ability.totalAbilityList[14];
                    } else if (isRareEnemyBoolInt == 1) {
                        SavableSingleton<SaveData>.Instance.rareGekihaCount++;
                        rsRate = 10.0f + Ability.totalAbilityList[6] + Ability.totalAbilityList[16];
                    } else if (isRareEnemyBoolInt == 2) {
                        SavableSingleton<SaveData>.Instance.superRareGekihaCount++;
                        rsRate = 100.0f + Ability.totalAbilityList[6] + Ability.totalAbilityList[16];
                    } else if (isRareEnemyBoolInt == 3) {
                        SavableSingleton<SaveData>.Instance.ultraRareGekihaCount++;
                        rsRate = 1000.0f + Ability.totalAbilityList[6] + Ability.totalAbilityList[16];
                    }
                    ds = DamageCalcMaster.CalcBairitu(ds, rsRate);
                    // Cleared so that the next kill does not reuse this tier. SetEnemySprite sets
                    // it again for the next normal spawn.
                    isRareEnemyBoolInt = 0;
                }
            }

            //ボス戦以外でボス戦モードに変更時にマックスステージ数を変えないようボス戦専用ステージばんごうのカウントをあげない
            if (!isWaitBossBattle && SavableSingleton<SaveData>.Instance.stageNumberList[SavableSingleton<SaveData>.Instance.nowMapNumber] < enemyMaster.MaxStage) {
                //countをあげてあげる
                SavableSingleton<SaveData>.Instance.stageNumberList[SavableSingleton<SaveData>.Instance.nowMapNumber] = Math.Min(SavableSingleton<SaveData>.Instance.stageNumberList[SavableSingleton<SaveData>.Instance.nowMapNumber] + 1, enemyMaster.MaxStage);

                //countに上昇値をかけてレート計算で反映する
                if (SavableSingleton<SaveData>.Instance.stageNumberList[SavableSingleton<SaveData>.Instance.nowMapNumber] <= enemyMaster.MaxStage) {
                    // The count advances only when no retry is pending and it is below MaxStage.
                    // Growth then applies unless the new count ends in 9. For example, a kill at 8
                    // moves the count to 9 with no growth, and the next spawn turns the unchanged
                    // maxD into boss HP.
                    if (SavableSingleton<SaveData>.Instance.stageNumberList[SavableSingleton<SaveData>.Instance.nowMapNumber] % 10 != 9) {
                        maxD = DamageCalcMaster.CalcBairitu(maxD, enemyMaster.HpUpRate);
                        addGold = DamageCalcMaster.CalcBairitu(addGold, enemyMaster.GoldUpRate);
                    }
                }
            }

            // Adds the multiplied reward to the saved gold and shows it as a popup.
            SavableSingleton<SaveData>.Instance.goldSet = DamageCalcMaster.CalcPlus(SavableSingleton<SaveData>.Instance.goldSet, ds);
            ShowGoldText(goldTextPool.transform.position, "+" + DamageCalcMaster.CalcTani(ds));
            // Zeroing the timer stops any boss countdown. The clear time was already read above.
            bossTimer = 0.0f;
            // Stored in cor so the boss buttons can cancel this respawn.
            cor = StartCoroutine(EnemyReCreate());
            Header.s_header.SetGold();
            // After gold changes, the footer is refreshed through Koushin.
            CommonCanvas.s_CommonCanvas.footerPanel.Koushin();
        }
    }

    /// <summary>
    /// Takes a pooled text, sets its text and colour, and places it at a random offset of −220 to
    /// 220 in x and 0 to 180 in y around pos. It sits at z 1 with a smaller 0.6 scale.
    /// </summary>
    public void ShowFriendDamageText(Vector3 pos, string amountString, Color32 c) {
        DamageTextObject d = friendDamageTextPool.GetInstance();
        d.SetText(amountString);
        d.SetColor(c);
        float x = UnityEngine.Random.Range(-220f, 220f);
        float y = UnityEngine.Random.Range(0f, 180f);
        d.transform.position = new Vector3(pos.x + x, pos.y + y, 1.0f);
        d.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
    }

    //ダメージポップアップを表示
    public void ShowDamageText(Vector3 pos, string amountString, Color32 c) {
        // A normal hit popup sits exactly at pos with unit scale.
        DamageTextObject d = damageTextPool.GetInstance();
        d.SetText(amountString);
        d.SetColor(c);
        d.transform.position = pos;
        d.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    //クリティカルダメージポップアップを表示
    public void ShowCriticalDamageText(Vector3 pos, string amountString, Color32 c) {
        // A critical popup is like a normal hit popup but comes from the critical pool.
        DamageTextObject d = criticalDamageTextPool.GetInstance();
        d.SetText(amountString);
        d.SetColor(c);
        d.transform.position = pos;
        d.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    //ゴールドテキストを表示
    public void ShowGoldText(Vector3 pos, string amountString) {
        // The gold text keeps its own colour; only the text, position and scale are set.
        DamageTextObject d = goldTextPool.GetInstance();
        d.SetText(amountString);
        d.transform.position = pos;
        d.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    //タップエフェクトを表示
    public void ShowTapEffect(Vector3 pos) {
        // Takes an effect from the pool and offsets it randomly by −170 to 170 in x and 0 to 160
        // in y around pos.
        GameObject o = tapEffectPool.GetInstance();
        float x = UnityEngine.Random.Range(-170f, 170f);
        float y = UnityEngine.Random.Range(0f, 160f);
        o.transform.position = new Vector3(pos.x + x, pos.y + y, 1.0f);
        o.transform.localScale = new Vector3(1f, 1f, 1f);
    }
}

/// <summary>
/// On Start this shows a review panel under CommonCanvas when reviewBoolInt is 0 and
/// LOCALIZE_NUMBER is 0. In every other case it does nothing.
/// </summary>
public class ReviewCheck : MonoBehaviour {

    void Start() {
        //もし初めて起動したのなら評価パネルを表示
        if (SavableSingleton<SaveData>.Instance.reviewBoolInt == 0 && CommonCanvas.LOCALIZE_NUMBER == 0) {
            // The panel is instantiated from Resources and must carry a ReviewPanel component,
            // whose Init is called right away.
            GameObject o2 = Instantiate((GameObject)Resources.Load("Effect/ReviewPanel"), CommonCanvas.s_CommonCanvas.transform) as GameObject;
            ReviewPanel reviewPanel = o2.GetComponent<ReviewPanel>();
            reviewPanel.Init();
        }
    }
}
