/*
 * Open fills the name, time limit and HP from a boss row and remembers that row and the pressed
 * object. The challenge button then publishes both through static fields, switches the footer,
 * starts the boss music, hides the panel and asks the main panel to spawn the boss. The challenge
 * button relies on Open having run first.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// エリアボスへの挑戦パネル(キャンバス上)
/// </summary>
public class BossPanel : MonoBehaviour {

    public static BossPanel s_bossPanel;

    //今戦っているエリアボスのボステーブルの行
    public static int bossTableNumber;

    //開閉するパネル(閉じるボタンはSelfScript.SelfClose)
    public GameObject panel;
    public Text bossNameText;
    public Text limitTimeText;
    public Text hpText;

    //ボス戦のBGM番号
    public int bgmNumber;

    //パネルを開いたボス
    private int selectBossTableNumber;
    private GameObject selectBossObject;

    void Awake() {
        s_bossPanel = this;
    }

    public void Open(int num, GameObject bossObject) {
        SoundManager.Instance.PlaySE(0);
        selectBossTableNumber = num;
        selectBossObject = bossObject;

        BossMaster bossMaster = CommonCanvas.s_CommonCanvas.bossMasterTable.All[num];
        bossNameText.text = bossMaster.NameList[CommonCanvas.LOCALIZE_NUMBER];
        limitTimeText.text = bossMaster.LimitTime.ToString();
        // damageSet exists only after DamageSetInit has run on the row during CommonCanvas.Awake.
        hpText.text = DamageCalcMaster.CalcTani(bossMaster.damageSet);
        panel.SetActive(true);
    }

    //挑戦ボタン
    public void PressChallengeButton() {
        // The static fields change only here, so opening and closing the panel without a challenge
        // leaves a fight already in progress untouched.
        bossTableNumber = selectBossTableNumber;
        BossObject.nowBattleBossObject = selectBossObject;

        //エリアボス戦の表示(BossLose、DeathCheckで戻す)
        CommonCanvas.s_CommonCanvas.footerPanel.CheckAreaBossBattle(true);
        SoundManager.Instance.PlayBGM(bgmNumber);
        panel.SetActive(false);

        CommonCanvas.s_CommonCanvas.mainPanel.CreateAreaBoss(bossTableNumber);
    }
}
