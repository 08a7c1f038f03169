/*
 * Drives the top bar of the map screens: map name, stage and boss name, the enemy HP bar, the boss
 * time bar, gold and the versus buttons. s_header is set in Awake so other scripts can reach it.
 * SetTaisenScene hides the battle parts and shows taisenPanel with TaisenPanel.isTaisenNow set,
 * and TaisenPanel.PressBackButton undoes exactly those steps.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 画面上部のヘッダー：マップ名、ステージ、敵のHP、ボスの制限時間、ゴールド、対戦ボタン
/// </summary>
public class Header : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake, so it points at the most recently awakened Header.
    /// </summary>
    public static Header s_header;

    //マップ名
    public Text mapNameText;
    //ステージ数とボスの名前
    public GameObject stageBG;
    public Text stageText;
    public Text bossNameText;
    //敵のHPバー
    public GameObject hpBG;
    public Image hpBar;
    public Text hpText;
    //ボス戦の制限時間
    public GameObject timeBG;
    public Image timeBar;
    public Text timeText;
    //所持ゴールド
    public Text goldText;

    //ボス戦のボタン
    public Button bossLoseButton;
    public Button bossBattleButton;
    //対戦のボタン
    public Button taisenButton;
    public Button rankingButton;

    //装備ストック
    public SoubiStok soubiStok;
    //対戦パネル
    public TaisenPanel taisenPanel;

    void Awake() {
        s_header = this;
    }

    void Start() {
        //対戦が開放済みなら再起動後もボタンを出す
        bool isTaisenEnable = SavableSingleton<SaveData>.Instance.isTaisenEnableBoolInt == 1;
        taisenButton.interactable = isTaisenEnable;
        rankingButton.gameObject.SetActive(isTaisenEnable);
    }

    public void SetMapNameText(string mapName) {
        mapNameText.text = mapName;
    }

    public void SetStage(string stage, string bossName) {
        stageText.text = stage;
        bossNameText.text = bossName;
    }

    //HPバーの長さとHPを表示
    public void SetEnemyHpBar(float gage, string hp) {
        // Only the x scale changes: 1 draws the full bar and 0.5 draws half.
        hpBar.transform.localScale = new Vector3(gage, 1f, 1f);
        hpText.text = hp;
    }

    //制限時間のバーと残り秒数を表示
    public void SetTimeBar(float gage, float seconds) {
        timeBar.transform.localScale = new Vector3(gage, 1f, 1f);
        // The "0.0" format keeps one decimal, so 3.46 shows as "3.5".
        timeText.text = seconds.ToString("0.0");
    }

    public void SetGold() {
        // Gold is read from save data on each call, so callers must call this after every gold
        // change.
        goldText.text = DamageCalcMaster.CalcTani(SavableSingleton<SaveData>.Instance.goldSet);
    }

    //対戦ボタン
    public void PressTaisenButton() {
        SoundManager.Instance.PlaySE(0);
        SceneManager.LoadScene("Taisen");
    }

    //対戦用に表示を切り替える
    public void SetTaisenScene() {
        stageBG.SetActive(false);
        hpBG.SetActive(false);
        timeBG.SetActive(false);
        bossLoseButton.gameObject.SetActive(false);
        bossBattleButton.gameObject.SetActive(false);

        taisenPanel.gameObject.SetActive(true);
        // The flag is static, so it keeps its value across scene loads until the back button
        // clears it.
        TaisenPanel.isTaisenNow = true;
    }
}
