// The canvas, built once with the first map in place of the scene's canvas: CommonCanvas and the
// managers on its root, then the battle screen, header, footer menus, dialogs, boss panel and
// versus panel. DontDestroyObj keeps it across scenes.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Build is the only public entry. Each private helper creates one part under the root and
    /// returns its component, so Build can store it on CommonCanvas or pass it to a later step.
    /// </summary>
    public static class Canvas
    {
        /// <summary>FooterMenu5's prices in crystals: gold, skill reset, equipment draw.</summary>
        public static readonly int[] ShopPrices = { 10, 30, 50 };

        /// <summary>PressSelectLevelButton's values for x1, x10, x100 and MAX.</summary>
        public static readonly int[] LevelSteps = { 2, 11, 101, 10000 };

        /// <summary>
        /// Each pair is the Japanese and English label for one footer tab. The array's length sets
        /// how many tab buttons and NEW badges Footer makes. Index i labels the tab for the menu at
        /// footer.menuList[i], so both lists must stay in the same order.
        /// </summary>
        static readonly string[][] tabNames =
        {
            new[] { "英雄", "Hero" }, new[] { "配下", "Allies" }, new[] { "装備", "Equip" },
            new[] { "かけら", "Pieces" }, new[] { "秘宝", "Treasure" }, new[] { "ショップ", "Shop" },
        };

        /// <summary>
        /// The order of steps matters. The tables load first because their row counts size the rows
        /// built below. Footer must come before Dialogs' wiring, because that wiring searches the
        /// footer. The root is set active only after every part is built and wired.
        /// </summary>
        public static void Build()
        {
            // 行の数はマスターテーブルから
            FriendMasterTable friends = new FriendMasterTable();
            // Each table is loaded before its All list is read for a count.
            friends.Load();
            SoubiMasterTable soubi = new SoubiMasterTable();
            soubi.Load();
            HihouMasterTable hihou = new HihouMasterTable();
            hihou.Load();
            EnemyMasterTable maps = new EnemyMasterTable();
            maps.Load();
            BossMasterTable areaBosses = new BossMasterTable();
            areaBosses.Load();
            // friendCount sizes three things: the battle field's friend images, the Allies menu
            // rows and the friend sprite list.
            int friendCount = friends.All.Count;
            int soubiCount = soubi.All.Count;
            int hihouCount = hihou.All.Count;
            int mapCount = maps.All.Count;
            int areaBossCount = areaBosses.All.Count;

            // The managers sit on the same root as CommonCanvas, so they move between scenes with
            // it once DontDestroyObj is added.
            GameObject root = Ui.Root("Canvas");
            CommonCanvas canvas = root.AddComponent<CommonCanvas>();
            root.AddComponent<AdmobManager>();
            root.AddComponent<BackendMaster>();
            root.AddComponent<SocialCI>();
            canvas.characters = root.AddComponent<Characters>();
            canvas.skillMaster = SkillMaster(root);
            root.AddComponent<DontDestroyObj>();

            // The friend sprite list holds three more sprites than there are friend rows.
            canvas.friendImageList = Ui.Sprites("Friend", friendCount + 3);
            canvas.zokuseiImageList = Ui.Sprites("Zokusei", 5);
            canvas.rareFrameImageList = Ui.Sprites("RareFrame", 4);
            canvas.hihouImageList = Ui.Sprites("Hihou", hihouCount);

            canvas.mainPanel = MainPanel(root, friendCount);
            Header header = Header(root);
            canvas.footerPanel = Footer(root, friendCount, soubiCount, hihouCount, mapCount, areaBossCount);
            canvas.dialogPanel = Dialogs(root);
            // The shop dialog needs the limited-offer row that Menu5 placed under the footer. The
            // true argument includes inactive objects, which is needed because Menu5 hides that
            // row before this search runs.
            canvas.dialogPanel.shopPanel.limitKakinContent = canvas.footerPanel.GetComponentInChildren<LimitKakinContent>(true);
            // The boss panel is created under the root, but no field keeps it.
            BossPanel(root);
            // The versus panel is a sibling of the header under the root, not its child. Only the
            // header holds a reference to it, and it starts hidden.
            header.taisenPanel = Ui.Add<TaisenPanel>(root, "TaisenPanel");
            Ui.Label(Ui.Button(header.taisenPanel, "backButton"), "Text", "戻る", "Back");
            header.taisenPanel.gameObject.SetActive(false);

            root.SetActive(true);
        }

        /// <summary>
        /// The six skills: tap damage up, gold per tap, one mighty tap, companions' damage up,
        /// critical chance up, no healing from elements. Unlock levels and gold follow the hero's
        /// own costs, so each one opens in play.
        /// </summary>
        static SkillMaster SkillMaster(GameObject root)
        {
            // The six rows below are in skill order. Their columns, in order, are: unlock level,
            // duration, cooldown, gold exponent, gold mantissa, effect and effect step. For
            // example, the third row opens at hero level 20, lasts 10 seconds and waits 300. By
            // the column note its price reads as 5 × 10^3.
            SkillMaster master = root.AddComponent<SkillMaster>();
            // 解放レベル, 持続秒, 待機秒, 金額(10の乗数, 仮数), 効果, 効果の増加
            master.skillList = new[]
            {
                Skill(5, 30, 180, 2, 2f, 1f, 0.5f),
                Skill(10, 30, 240, 3, 1f, 1f, 0.5f),
                Skill(20, 10, 300, 3, 5f, 30f, 10f),
                Skill(30, 30, 300, 4, 2f, 1f, 0.5f),
                Skill(40, 30, 360, 5, 1f, 20f, 5f),
                Skill(50, 20, 600, 5, 5f, 0f, 0f),
            };
            // Each effect is a hidden label under the root. The skill code shows it later.
            master.goldUpEffect = Effect(root, "goldUpEffect", "GOLD UP");
            // スキル2の演出は一度きり(SkillMasterは消さない)
            master.skill2Effect = Effect(root, "skill2Effect", "POWER TAP");
            // AnimationEnd needs SelfScript on the same object. With destroy left false,
            // AnimationEnd calls SelfClose one second after each show rather than destroying the
            // object, so it can be shown again.
            master.skill2Effect.AddComponent<SelfScript>();
            master.skill2Effect.AddComponent<AnimationEnd>().length = 1f;
            // These two effects get no AnimationEnd, so nothing here hides them after they are
            // shown.
            master.skill3Effect = Effect(root, "skill3Effect", "ALLIES UP");
            master.skill5Effect = Effect(root, "skill5Effect", "NO HEAL");
            return master;
        }

        /// <summary>
        /// Every skill gets maxLevel 10 and levelUpGoldRate 1. goldRate goes to defaultRate, gold
        /// to defaultGold, and power to skillPower.
        /// </summary>
        static Skill Skill(int unlockLevel, int limitTime, int waitTime, float goldRate, float gold, float power, float upAmount)
        {
            return new Skill
            {
                maxLevel = 10,
                unlockLevel = unlockLevel,
                limitTime = limitTime,
                waitTime = waitTime,
                defaultRate = goldRate,
                defaultGold = gold,
                levelUpGoldRate = 1f,
                skillPower = power,
                skillUpAmount = upAmount,
            };
        }

        /// <summary>
        /// The effect's label object is returned, not the Text, and is hidden until a skill turns
        /// it on.
        /// </summary>
        static GameObject Effect(GameObject root, string name, string text)
        {
            GameObject effect = Ui.Label(root.transform, name, text).gameObject;
            effect.SetActive(false);
            return effect;
        }

        /// <summary>
        /// Builds the battle area. It holds the map image, the enemy, the gold drop, one image per
        /// friend, and the pools for floating texts and tap effects.
        /// </summary>
        static MainPanel MainPanel(GameObject root, int friendCount)
        {
            MainPanel main = Ui.Add<MainPanel>(root, "MainPanel");
            main.mapImage = Ui.Add<Image>(main, "mapImage");
            // The enemy's Animator and image share the Enemy child, so animating that child moves
            // the image with it.
            GameObject enemy = Ui.Child(main, "Enemy");
            main.anim = enemy.AddComponent<Animator>();
            main.enemyImage = Ui.Add<Image>(enemy, "enemyImage");
            // The gold drop gets its sprite here and starts hidden.
            main.deathGold = Ui.Add<Image>(main, "deathGold").gameObject;
            main.deathGold.GetComponent<Image>().sprite = Ui.Sprite("Ui/gold");
            main.deathGold.SetActive(false);

            main.friendBG = Ui.Child(main, "friendBG").transform;
            // The images are named Friend0, Friend1 and so on, in table order. Each one has a
            // hidden damage text with an outline.
            for (int i = 0; i < friendCount; i++)
            {
                FriendImage friend = Ui.Add<FriendImage>(main.friendBG, "Friend" + i);
                friend.damageTextObject = Ui.Child(friend, "damageTextObject");
                friend.damageText = Ui.Add<Text>(friend.damageTextObject, "damageText");
                friend.outline = friend.damageText.gameObject.AddComponent<Outline>();
                // Fill runs after the damage text fields are assigned by hand.
                Ui.Fill(friend);
                friend.damageTextObject.SetActive(false);
            }

            // The four text pools are built the same way by Pool and differ only by name.
            main.damageTextPool = Pool(main, "damageTextPool");
            main.criticalDamageTextPool = Pool(main, "criticalDamageTextPool");
            main.friendDamageTextPool = Pool(main, "friendDamageTextPool");
            main.goldTextPool = Pool(main, "goldTextPool");
            // Prefabs.TapEffect reads a registered resource, so Prefabs.Register has to run before
            // Build for this path to be present.
            main.tapEffectPool = Ui.Add<EffectPool>(main, "tapEffectPool");
            main.tapEffectPool.prefab = Prefabs.TapEffect;
            return main;
        }

        /// <summary>
        /// Every text pool uses the DamageText prefab with prepareCount set to 5.
        /// </summary>
        static DamageTextPool Pool(Component parent, string name)
        {
            DamageTextPool pool = Ui.Add<DamageTextPool>(parent, name);
            pool.textPrefab = Prefabs.DamageText;
            pool.prepareCount = 5;
            return pool;
        }

        /// <summary>
        /// Builds the top bar. The stage, HP and time texts each sit under their own background
        /// object, and the action buttons follow, each with a two-language label.
        /// </summary>
        static Header Header(GameObject root)
        {
            Header header = Ui.Add<Header>(root, "Header");
            header.mapNameText = Ui.Add<Text>(header, "mapNameText");
            header.stageBG = Ui.Child(header, "stageBG");
            header.stageText = Ui.Add<Text>(header.stageBG, "stageText");
            header.bossNameText = Ui.Add<Text>(header.stageBG, "bossNameText");
            header.hpBG = Ui.Child(header, "hpBG");
            header.hpBar = Ui.Add<Image>(header.hpBG, "hpBar");
            header.hpText = Ui.Add<Text>(header.hpBG, "hpText");
            header.timeBG = Ui.Child(header, "timeBG");
            header.timeBar = Ui.Add<Image>(header.timeBG, "timeBar");
            header.timeText = Ui.Add<Text>(header.timeBG, "timeText");
            header.goldText = Ui.Add<Text>(header, "goldText");
            // 押すと MainPanel.BossLose / MainPanel.PressBossBattleButton
            header.bossLoseButton = Ui.Button(header, "bossLoseButton");
            Ui.Label(header.bossLoseButton, "Text", "逃げる", "Leave");
            header.bossBattleButton = Ui.Button(header, "bossBattleButton");
            Ui.Label(header.bossBattleButton, "Text", "ボスに挑む", "Fight the boss");
            header.taisenButton = Ui.Button(header, "taisenButton");
            Ui.Label(header.taisenButton, "Text", "対戦", "Versus");
            header.rankingButton = Ui.Button(header, "rankingButton");
            Ui.Label(header.rankingButton, "Text", "ランキング", "Ranking");
            // soubiStok is a child of the header, not of the equipment menu.
            header.soubiStok = Ui.Fill(Ui.Add<SoubiStok>(header, "soubiStok"));
            // SocialCI._share
            Ui.Label(Ui.Button(header, "shareButton"), "Text", "シェア", "Share");
            return header;
        }

        /// <summary>
        /// menuParent holds the close button, the two side texts and all six menus. The tab strip
        /// and crystal and stone counters sit outside it, directly under the footer.
        /// </summary>
        static FooterPanel Footer(GameObject root, int friendCount, int soubiCount, int hihouCount, int mapCount, int areaBossCount)
        {
            FooterPanel footer = Ui.Add<FooterPanel>(root, "FooterPanel");
            footer.menuParent = Ui.Child(footer, "menuParent");
            // 閉じるボタンは PressParentCloseButton
            Ui.Label(Ui.Button(footer.menuParent, "closeButton"), "Text", "閉じる", "Close");
            footer.leftText = Ui.Add<Text>(footer.menuParent, "leftText");
            footer.rightText = Ui.Add<Text>(footer.menuParent, "rightText");
            // The position of each menu in this array is its menu number, and it must line up with
            // tabNames.
            footer.menuList = new FooterMenuParent[]
            {
                Menu0(footer.menuParent),
                Menu1(footer.menuParent, friendCount),
                Menu2(footer.menuParent, soubiCount),
                Menu3(footer.menuParent, mapCount, areaBossCount),
                Menu4(footer.menuParent, hihouCount),
                Menu5(footer.menuParent),
            };
            // Every menu starts hidden, so none shows until a tab opens it.
            foreach (FooterMenuParent menu in footer.menuList)
            {
                menu.gameObject.SetActive(false);
            }

            // タブのボタン(PressMenuButton 0～5)と新着マーク
            footer.footerButtonList = new RectTransform[tabNames.Length];
            footer.newImageList = new GameObject[tabNames.Length];
            for (int i = 0; i < tabNames.Length; i++)
            {
                // Each tab is a child named tab0 to tab5 holding its button and a NEW badge.
                // footerButtonList keeps the button's RectTransform, not the Button.
                GameObject tab = Ui.Child(footer, "tab" + i);
                Button button = Ui.Button(tab.transform, "button");
                Ui.Label(button, "Text", tabNames[i][0], tabNames[i][1]);
                footer.footerButtonList[i] = button.GetComponent<RectTransform>();
                footer.newImageList[i] = Ui.Label(tab.transform, "new", "NEW").gameObject;
                footer.newImageList[i].SetActive(false);
            }
            footer.stoneText = Ui.Add<Text>(footer, "stoneText");
            footer.crystalText = Ui.Add<Text>(footer, "crystalText");
            // The area boss banner is a label directly under the footer and starts hidden.
            footer.areaBossTextBG = Ui.Label(footer.transform, "areaBossTextBG", "エリアボス戦", "Area boss battle").gameObject;
            footer.areaBossTextBG.SetActive(false);
            return footer;
        }

        /// <summary>
        /// Builds the hero menu: the hero row, six skill rows, the level step picker and the tensei
        /// button.
        /// </summary>
        static FooterMenu0 Menu0(GameObject parent)
        {
            FooterMenu0 menu = Ui.Add<FooterMenu0>(parent, "FooterMenu0");
            menu.heroContent = Row(Ui.Add<HeroContent>(menu, "heroContent"));
            // Six rows, the same count as SkillMaster's skillList. The code does not tie the two
            // counts together.
            menu.skillContentList = new SkillContent[6];
            for (int i = 0; i < menu.skillContentList.Length; i++)
            {
                SkillContent skill = Ui.Add<SkillContent>(menu, "skill" + i);
                // The cooldown label is added before Row fills the row, and it starts hidden.
                skill.waitLabel = Ui.Label(skill, "waitLabel", "待機中", "Cooldown");
                skill.waitLabel.gameObject.SetActive(false);
                menu.skillContentList[i] = Row(skill);
            }
            // PressOpenSelectLevelButton で開き、PressSelectLevelButton(2, 11, 101, 10000) で選ぶ
            menu.selectLevelButtonText = Ui.Add<Text>(Ui.Button(menu, "selectLevelButton"), "selectLevelButtonText");
            menu.SelectLevelPanel = Ui.Child(menu, "SelectLevelPanel");
            // The labels pair with LevelSteps by index. For example, button level2 reads x1 and
            // button level10000 reads MAX. The loop runs over this array, so LevelSteps must have
            // at least four entries.
            string[] steps = { "x1", "x10", "x100", "MAX" };
            for (int i = 0; i < steps.Length; i++)
            {
                Ui.Label(Ui.Button(menu.SelectLevelPanel.transform, "level" + LevelSteps[i]), "Text", steps[i]);
            }
            // The picker panel is hidden until opened.
            menu.SelectLevelPanel.SetActive(false);
            // tenseiButton は DialogPanel.OpenTenseiPanel
            menu.tenseiContent = Ui.Child(menu, "tenseiContent");
            menu.tenseiButton = Ui.Button(menu.tenseiContent.transform, "tenseiButton");
            Ui.Label(menu.tenseiButton, "Text", "転生", "Tensei");
            return menu;
        }

        /// <summary>
        /// One friend row per table entry, in order. Unlike the other menus' rows, these are left
        /// active, and no field holds them; they are reached through contentParent.
        /// </summary>
        static FooterMenu1 Menu1(GameObject parent, int friendCount)
        {
            FooterMenu1 menu = Ui.Add<FooterMenu1>(parent, "FooterMenu1");
            menu.contentParent = Ui.Child(menu, "contentParent").transform;
            for (int i = 0; i < friendCount; i++)
            {
                Row(Ui.Add<FriendContent>(menu.contentParent, "friend" + i));
            }
            return menu;
        }

        /// <summary>
        /// Five equipment slots, then one hidden row per equipment entry.
        /// </summary>
        static FooterMenu2 Menu2(GameObject parent, int soubiCount)
        {
            FooterMenu2 menu = Ui.Add<FooterMenu2>(parent, "FooterMenu2");
            menu.soubiSlotList = new SoubiSlot[5];
            for (int i = 0; i < menu.soubiSlotList.Length; i++)
            {
                menu.soubiSlotList[i] = Ui.Fill(Ui.Add<SoubiSlot>(menu, "slot" + i));
            }
            menu.contentParent = Ui.Child(menu, "contentParent").transform;
            for (int i = 0; i < soubiCount; i++)
            {
                Ui.Fill(Ui.Add<SoubiContent>(menu.contentParent, "soubi" + i)).gameObject.SetActive(false);
            }
            return menu;
        }

        /// <summary>
        /// Builds two lists, each under its own list object. One holds a hidden row per map,
        /// counted from EnemyMasterTable; the other holds a hidden row per area boss.
        /// </summary>
        static FooterMenu3 Menu3(GameObject parent, int mapCount, int areaBossCount)
        {
            FooterMenu3 menu = Ui.Add<FooterMenu3>(parent, "FooterMenu3");
            menu.bossButton = Ui.Button(menu, "bossButton");
            Ui.Label(menu.bossButton, "Text", "ボス", "BOSS");
            menu.areaBossButton = Ui.Button(menu, "areaBossButton");
            Ui.Label(menu.areaBossButton, "Text", "エリアボス", "Area BOSS");
            menu.bossContentParent = Ui.Child(Ui.Child(menu, "bossList"), "bossContentParent").transform;
            for (int i = 0; i < mapCount; i++)
            {
                Row(Ui.Add<BossKakeraContent>(menu.bossContentParent, "boss" + i)).gameObject.SetActive(false);
            }
            menu.areaBossContentParent = Ui.Child(Ui.Child(menu, "areaBossList"), "areaBossContentParent").transform;
            for (int i = 0; i < areaBossCount; i++)
            {
                Row(Ui.Add<AreaBossKakeraContent>(menu.areaBossContentParent, "areaBoss" + i)).gameObject.SetActive(false);
            }
            // The menu is filled only after both row lists exist.
            return Ui.Fill(menu);
        }

        /// <summary>
        /// One hidden treasure row per entry, plus the get button. The needed-stone text is a child
        /// of that button.
        /// </summary>
        static FooterMenu4 Menu4(GameObject parent, int hihouCount)
        {
            FooterMenu4 menu = Ui.Add<FooterMenu4>(parent, "FooterMenu4");
            menu.contentParent = Ui.Child(menu, "contentParent").transform;
            for (int i = 0; i < hihouCount; i++)
            {
                Row(Ui.Add<HihouContent>(menu.contentParent, "hihou" + i)).gameObject.SetActive(false);
            }
            // PressHihouGetButton
            menu.getButton = Ui.Button(menu, "getButton");
            menu.needStoneText = Ui.Add<Text>(menu.getButton, "needStoneText");
            return Ui.Fill(menu);
        }

        /// <summary>
        /// The three buttons are in the order gold, skill, draw. ShopPrices and the Commands button
        /// table use the same indices 0 to 2.
        /// </summary>
        static FooterMenu5 Menu5(GameObject parent)
        {
            FooterMenu5 menu = Ui.Add<FooterMenu5>(parent, "FooterMenu5");
            menu.contentParent = Ui.Child(menu, "contentParent").transform;
            // PressGoldButton, PressSkillButton, GatyaButton の順
            string[] names = { "goldButton", "skillButton", "gatyaButton" };
            menu.useButtonList = new Button[names.Length];
            menu.useAmountTextList = new Text[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                menu.useButtonList[i] = Ui.Button(menu.contentParent, names[i]);
                menu.useAmountTextList[i] = Ui.Add<Text>(menu.useButtonList[i], "useAmountText");
            }
            // The gold amount text sits on the first button, next to its price text.
            menu.goldAmountText = Ui.Add<Text>(menu.useButtonList[0], "goldAmountText");
            // The menu gets a copy, so changing its prices leaves ShopPrices as it was.
            menu.useAmountList = (int[])ShopPrices.Clone();
            // 期間限定(ShopPanel.SetShopContent で始まる)
            LimitKakinContent limit = Ui.Fill(Ui.Add<LimitKakinContent>(menu.contentParent, "limitKakinContent"));
            limit.gameObject.SetActive(false);
            return menu;
        }

        /// <summary>A footer row: its fields filled, its "new" badge hidden.</summary>
        static T Row<T>(T row) where T : Component
        {
            // Every row type needs a public field named newImage that holds an Image after Fill.
            // If the field is missing, GetField returns null and GetValue throws. If it is not
            // set, .gameObject throws.
            Ui.Fill(row);
            Image newImage = (Image)row.GetType().GetField("newImage").GetValue(row);
            newImage.gameObject.SetActive(false);
            return row;
        }

        /// <summary>
        /// Builds the dialog layer: the shop panel, then four panels made through Panel, each with
        /// its own texts.
        /// </summary>
        static DialogPanel Dialogs(GameObject root)
        {
            DialogPanel dialog = Ui.Add<DialogPanel>(root, "DialogPanel");
            dialog.shopPanel = Ui.Add<ShopPanel>(dialog, "ShopPanel");

            // Each status panel is hidden, so nothing appears until a dialog opens it.
            dialog.heroStatusPanel = Panel(dialog, "heroStatusPanel");
            dialog.heroNameText = Ui.Add<Text>(dialog.heroStatusPanel, "heroNameText");
            dialog.heroLevelText = Ui.Add<Text>(dialog.heroStatusPanel, "heroLevelText");
            dialog.heroDamageText = Ui.Add<Text>(dialog.heroStatusPanel, "heroDamageText");
            dialog.heroNeedGoldText = Ui.Add<Text>(dialog.heroStatusPanel, "heroNeedGoldText");

            dialog.friendStatusPanel = Panel(dialog, "friendStatusPanel");
            dialog.friendNameText = Ui.Add<Text>(dialog.friendStatusPanel, "friendNameText");
            dialog.friendLevelText = Ui.Add<Text>(dialog.friendStatusPanel, "friendLevelText");
            dialog.friendDamageText = Ui.Add<Text>(dialog.friendStatusPanel, "friendDamageText");
            dialog.friendSkillText = Ui.Add<Text>(dialog.friendStatusPanel, "friendSkillText");
            dialog.friendZokuseiImage = Ui.Add<Image>(dialog.friendStatusPanel, "friendZokuseiImage");

            dialog.bossWinPanel = Panel(dialog, "bossWinPanel");
            dialog.bossWinNameText = Ui.Add<Text>(dialog.bossWinPanel, "bossWinNameText");
            dialog.bossWinTimeText = Ui.Add<Text>(dialog.bossWinPanel, "bossWinTimeText");

            dialog.hihouGetPanel = Panel(dialog, "hihouGetPanel");
            dialog.hihouGetNameText = Ui.Add<Text>(dialog.hihouGetPanel, "hihouGetNameText");
            dialog.hihouGetImage = Ui.Add<Image>(dialog.hihouGetPanel, "hihouGetImage");

            // OKボタンは PressTenseiOkButton
            dialog.tenseiPanel = Panel(dialog, "tenseiPanel");
            dialog.tenseiStoneText = Ui.Add<Text>(dialog.tenseiPanel, "tenseiStoneText");
            Ui.Label(Ui.Button(dialog.tenseiPanel.transform, "okButton"), "Text", "転生する", "Tensei");
            return dialog;
        }

        /// <summary>A dialog's panel, hidden, closed by its SelfScript.SelfClose.</summary>
        static GameObject Panel(Component parent, string name)
        {
            // Every panel made here is hidden and has a SelfScript and its own closeButton child.
            GameObject panel = Ui.Child(parent, name);
            panel.AddComponent<SelfScript>();
            Ui.Label(Ui.Button(panel.transform, "closeButton"), "Text", "閉じる", "Close");
            panel.SetActive(false);
            return panel;
        }

        /// <summary>
        /// Builds the area boss prompt under the root, using the area boss BGM number. It is built
        /// with Panel, so it starts hidden and has its own close button.
        /// </summary>
        static void BossPanel(GameObject root)
        {
            BossPanel boss = Ui.Add<BossPanel>(root, "BossPanel");
            boss.bgmNumber = Scenes.AreaBossBgm;
            boss.panel = Panel(boss, "panel");
            boss.bossNameText = Ui.Add<Text>(boss.panel, "bossNameText");
            boss.limitTimeText = Ui.Add<Text>(boss.panel, "limitTimeText");
            boss.hpText = Ui.Add<Text>(boss.panel, "hpText");
            // PressChallengeButton
            Ui.Label(Ui.Button(boss.panel.transform, "challengeButton"), "Text", "挑戦する", "Challenge");
        }
    }
}
