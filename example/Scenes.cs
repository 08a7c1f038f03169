// The scenes, built in code in place of Unity's scene files, each registered by name with the
// stand-in's SceneManager: Title, Map0 to Map14, Taisen and Calc.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    public static class Scenes
    {
        public const int MapCount = 15;

        /// <summary>The map whose TaisenOpen opens the versus field.</summary>
        public const int TaisenOpenMap = 3;

        /// <summary>BGM clips: 0 the maps, 1 the title, 2 the area bosses, 3 the versus field.</summary>
        public const int AreaBossBgm = 2;
        public const int TaisenBgm = 3;

        /// <summary>Registers every scene and prefab; call it once before loading a scene.</summary>
        public static void Register()
        {
            Prefabs.Register();
            SceneManager.AddScene("Title", Title);
            for (int i = 0; i < MapCount; i++)
            {
                int n = i;
                SceneManager.AddScene("Map" + n, () => Map(n));
            }
            SceneManager.AddScene("Taisen", Taisen);
            SceneManager.AddScene("Calc", Calc);
        }

        static void Title()
        {
            Sound();
            GameObject root = Ui.Root("Title");
            root.AddComponent<TitleMaster>();
            TitleText title = Ui.Add<TitleText>(root, "TitleText");
            title.titleText = title.gameObject.AddComponent<Text>();
            root.SetActive(true);
        }

        /// <summary>
        /// The SoundManager, a root of its own (it keeps itself with DontDestroyOnLoad, and a
        /// second copy removes itself), with clips for every index that the scripts play.
        /// </summary>
        static void Sound()
        {
            GameObject go = Ui.Root("SoundManager");
            go.tag = "SoundManager";
            SoundManager sound = go.AddComponent<SoundManager>();
            sound.BGM = Clips("bgm", 4, 60f);
            sound.SE = Clips("se", 10, 0.3f);
            sound.LongSE = Clips("longse", 4, 1.5f);
            sound.OtherSE = Clips("otherse", 1, 0.3f);
            go.SetActive(true);
        }

        static AudioClip[] Clips(string name, int count, float seconds)
        {
            return Enumerable.Range(0, count).Select(i => AudioClip.Create(name + i, (int)(seconds * 44100), 1, 44100, false)).ToArray();
        }

        static void Map(int n)
        {
            if (CommonCanvas.s_CommonCanvas == null)
            {
                Canvas.Build();
            }
            Sound();
            GameObject root = Ui.Root("Map" + n);
            GameMaster gameMaster = root.AddComponent<GameMaster>();
            gameMaster.mapNumber = n;
            gameMaster.bgmNumber = 0;
            root.AddComponent<ReviewCheck>();
            if (n == TaisenOpenMap)
            {
                root.AddComponent<TaisenOpen>();
            }
            gameMaster.startPointList = new[] { Ui.Add<StartPoint>(root, "StartPoint") };
            Field(root);

            // この地域のエリアボス
            int row = AreaBossRow(n);
            BossObject boss = Ui.Add<BossObject>(root, "BossObject");
            boss.bossTableNumber = row;
            boss.gameObject.AddComponent<Image>().sprite = Ui.Sprite("AreaBoss/" + CommonCanvas.s_CommonCanvas.bossMasterTable.All[row].BossNumber);
            root.SetActive(true);
        }

        /// <summary>The boss table row of the area boss of map n's area: one row per area, in order.</summary>
        public static int AreaBossRow(int n)
        {
            return CommonCanvas.s_CommonCanvas.enemyMasterTable.All[n].AreaNumber;
        }

        /// <summary>The hero with its touch point, and the camera.</summary>
        static void Field(GameObject root)
        {
            Hero hero = Ui.Add<Hero>(root, "Hero");
            hero.touchPoint = Ui.Add<TouchPoint>(hero, "TouchPoint");
            GameObject camera = Ui.Child(root, "Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>().transform.localPosition = new Vector3(0, 0, -10);
        }

        static void Taisen()
        {
            if (CommonCanvas.s_CommonCanvas == null)
            {
                Canvas.Build();
            }
            Sound();
            GameObject root = Ui.Root("Taisen");
            TaisenMaster taisen = root.AddComponent<TaisenMaster>();
            taisen.bgmNumber = TaisenBgm;
            taisen.startPointList = new[] { Ui.Add<StartPoint>(root, "StartPoint") };
            taisen.myBoss = Ui.Fill(Ui.Add<MyBossObject>(root, "MyBoss"));
            taisen.playerList = new PlayerSet[3];
            for (int i = 0; i < 3; i++)
            {
                taisen.playerList[i] = Ui.Fill(Ui.Add<PlayerSet>(root, "Player" + i));
                taisen.playerList[i].gameObject.SetActive(false);
            }
            Field(root);
            root.SetActive(true);
        }

        static void Calc()
        {
            GameObject root = Ui.Root("Calc");
            TestCalc calc = Ui.Fill(root.AddComponent<TestCalc>());
            // はじまりの草原(マップ0)の敵の値
            calc.maxStage = 50;
            calc.syokiRate = 1;
            calc.syokiDamage = 3;
            calc.syokiGoldRare = 1;
            calc.syokiGoldAmount = 2;
            calc.upRate = 0.15f;
            calc.upGoldRate = 0.15f;
            Ui.Label(Ui.Button(root, "Button"), "Text", "PressButton");
            root.SetActive(true);
        }
    }
}
