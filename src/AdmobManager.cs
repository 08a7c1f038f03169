using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// AdmobのAPIを管理するシングルトン
/// </summary>
public class AdmobManager : MonoBehaviour
{

    //インタースティシャル広告のオブジェクト
    private InterstitialAd interstitial;

    //リクエストオブジェクト
    private AdRequest request;

    //広告が閉じられたかどうか
    private bool is_close_interstitial=false;

    private BannerView bannerView;

    private string Android_Interstitial = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID";
    private string ios_Interstitial = "ca-app-pub-XXXXXXXXXXXXXXXX/IOS_INTERSTITIAL_UNIT_ID";


    void Awake()
    {
        //AndroidアプリのIDを設定
        string appId = "ca-app-pub-XXXXXXXXXXXXXXXX~APP_ID";

        //Admoの初期化
        MobileAds.Initialize(appId);

        //アプリが起動中かどうか
        AdmobManager[] obj = GameObject.FindObjectsOfType<AdmobManager>();

        if (obj.Length > 1)
        {
            //複数起動されていたら起動済を破棄
            Destroy(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            //初回のインタースティシャル広告のリクエストを作成
            RequestInterstitial();

            RequestBanner();
        }
    
    }


    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// /リクエストを作成
    /// </summary>
    public void RequestInterstitial()
    {
       
#if UNITY_ANDROID

        //Android用の広告ユニットIDを設定
        string adUnitId = Android_Interstitial;
        		
#elif UNITY_IOS

        //iOS用の広告ユニットIDを設定
        string adUnitId = ios_Interstitial;
#endif

        //ゲーム起動時の初回のリクエストでは破棄するものがないのでfalseでOK
        if(is_close_interstitial==true)
        {
            interstitial.Destroy();
        }

        //広告ユニットIDを引数にして、InterstitialAdを作成
        interstitial = new InterstitialAd(adUnitId);
 
        //広告リクエストオブジェクトを作成
        request = new AdRequest.Builder().Build();
      
        //作成した広告リクエストで読み込みします
        interstitial.LoadAd(request);

        //広告が閉じられたときのイベントを登録
        interstitial.OnAdClosed += HandleAdClosed;

        //広告が閉じられたかどうかの判定をfalseに切り替える
        is_close_interstitial = false;

    }

    /// <summary>
    /// /広告が閉じられたときの処理
    /// </summary>
    void HandleAdClosed(object sender, System.EventArgs e)
    {
        //広告が閉じられたかどうかの判定をtrueにする
        is_close_interstitial = true;
        //次のインタースティシャル広告をリクエストする
        RequestInterstitial();

    }

    /// <summary>
    /// /インタースティシャル広告を表示
    /// </summary>
    public void ShowInter()
    {
        //もし、インタースティシャル広告が読み込めていたら。。。
        if(interstitial.IsLoaded())
        {
            //表示
            interstitial.Show();
        }

    }

    /// <summary>
    /// /バナー広告のリクエスト
    /// </summary>
    public void RequestBanner()
    {

    #if UNITY_ANDROID

            //Android用の広告ユニットIDを設定
            string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_UNIT_ID";
		
    #elif UNITY_IOS

            //iOS用の広告ユニットIDを設定
            string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/IOS_BANNER_UNIT_ID";
    #endif

        //バナー広告オブジェクトを作成
        //第1引数は広告ユニットIDを指定
        //第2引数は表示サイズを指定。SmartBannerはどの機種でも表示できるサイズのもの
        //第3引数は設定する広告の表示位置を指定
        this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

        //リクエストを作成
        AdRequest request = new AdRequest.Builder().Build();

        //作成したリクエストで読み込みをします
        this.bannerView.LoadAd(request);
    }




}
