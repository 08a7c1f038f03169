// The prefabs, built in code in place of Unity's prefab files and registered with the stand-in's
// Resources under the paths that the scripts load (and, for the pools' items, paths of the host's).
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Register must run before anything loads these paths, including Canvas.Build through
    /// DamageText and TapEffect.
    /// </summary>
    public static class Prefabs
    {
        /// <summary>Tips 0 to 5 for the footer's tabs, 6 for the footer, 7 for the versus field.</summary>
        static readonly string[][] tips =
        {
            new[] { "英雄をレベルアップしてタップダメージを上げよう。スキルは英雄のレベルで解放される。", "Level up the hero to raise your tap damage. Skills unlock at hero levels." },
            new[] { "ゴールドで配下を雇おう。配下は自分で攻撃する。", "Hire companions with gold. They attack on their own." },
            new[] { "敵が落とした装備をスロットに付けよう。", "Put the equipment that enemies drop in your slots." },
            new[] { "ボスのかけらを集めると能力が上がる。", "Boss fragments raise your abilities." },
            new[] { "秘宝は石で手に入る。石は転生でもらえる。", "Treasures cost stones. Tensei gives stones." },
            new[] { "クリスタルでゴールド、スキルの再使用、装備と交換しよう。", "Spend crystals on gold, skill resets and equipment." },
            new[] { "敵をタップして倒そう！下のメニューで強くなれる。", "Tap the enemy to defeat it! Grow stronger in the menus below." },
            new[] { "対戦が開放された！上の対戦ボタンから行こう。", "The versus field is open! Go there with the versus button above." },
        };

        /// <summary>
        /// Each prefab is built as its own root with its components and children, then registered
        /// under a path.
        /// </summary>
        public static void Register()
        {
            Resources.AddPrefab("Effect/TutorialPrefab", Tutorial());

            GameObject item = Ui.Root("ItemGetEffect");
            ItemGetEffect itemGet = Ui.Fill(item.AddComponent<ItemGetEffect>());
            // Index 0 of the item image list is the crystal image and index 1 is the equipment
            // image.
            itemGet.itemImageList = new[] { Picture(item, "crystalImage", "Ui/crystal"), Picture(item, "soubiImage", "Ui/soubi") };
            Resources.AddPrefab("Effect/ItemGetEffect", item);

            GameObject kakera = Ui.Root("BossKakeraEffect");
            Ui.Fill(kakera.AddComponent<BossKakeraEffect>());
            Resources.AddPrefab("Effect/BossKakeraEffect", kakera);

            GameObject review = Ui.Root("ReviewPanel");
            Ui.Fill(review.AddComponent<ReviewPanel>());
            Ui.Label(Ui.Button(review, "reviewButton"), "Text", "レビューする");
            Ui.Label(Ui.Button(review, "closeButton"), "Text", "あとで");
            Resources.AddPrefab("Effect/ReviewPanel", review);

            GameObject danger = Ui.Root("DangerPanel");
            danger.AddComponent<Text>().text = "DANGER!";
            danger.AddComponent<SelfScript>();
            // destroy is true, so the panel destroys itself 1.2 seconds after it shows. At 30
            // frames a second that is about 36 frames.
            AnimationEnd end = danger.AddComponent<AnimationEnd>();
            end.length = 1.2f;
            end.destroy = true;
            Resources.AddPrefab("Effect/DangerPanel", danger);

            GameObject soubi = Ui.Root("SoubiGetPrefab");
            Ui.Fill(soubi.AddComponent<SoubiGetPrefab>());
            soubi.AddComponent<SelfScript>();
            Ui.Label(Ui.Button(soubi, "closeButton"), "Text", "OK");
            Resources.AddPrefab("Effect/SoubiGetPrefab", soubi);

            GameObject status = Ui.Root("BossStatusPrefab");
            // setButton is set before Fill. Commands also checks this same field before
            // PressSetButton runs.
            BossStatusPrefab bossStatus = status.AddComponent<BossStatusPrefab>();
            bossStatus.setButton = Ui.Button(status, "setButton");
            Ui.Label(bossStatus.setButton, "Text", "SET");
            Ui.Fill(bossStatus);
            status.AddComponent<SelfScript>();
            Ui.Label(Ui.Button(status, "closeButton"), "Text", "CLOSE");
            Resources.AddPrefab("Effect/BossStatusPrefab", status);

            // プールの中身
            GameObject text = Ui.Root("DamageText");
            DamageTextObject damageText = text.AddComponent<DamageTextObject>();
            // The Text is on the same object as DamageTextObject.
            damageText.damageText = text.AddComponent<Text>();
            Resources.AddPrefab("Host/DamageText", text);

            GameObject tap = Ui.Root("TapEffect");
            tap.AddComponent<Image>().sprite = Ui.Sprite("Ui/tap");
            Resources.AddPrefab("Host/TapEffect", tap);
        }

        /// <summary>
        /// tutorialList[i] shows tips[i], so the list has eight entries in the tips order.
        /// </summary>
        static GameObject Tutorial()
        {
            GameObject root = Ui.Root("TutorialPrefab");
            TutorialPanel panel = root.AddComponent<TutorialPanel>();
            // 背景のボタンで閉じる(SelfDestroy)
            panel.panelBgButton = Ui.Button(root, "panelBgButton");
            panel.childPanel = Ui.Child(root, "childPanel").transform;
            panel.tutorialList = new GameObject[tips.Length];
            for (int i = 0; i < tips.Length; i++)
            {
                panel.tutorialList[i] = Ui.Label(panel.childPanel, "tip" + i, tips[i][0], tips[i][1]).gameObject;
            }
            return root;
        }

        static GameObject Picture(GameObject parent, string name, string sprite)
        {
            Image image = Ui.Add<Image>(parent, name);
            image.sprite = Ui.Sprite(sprite);
            return image.gameObject;
        }

        /// <summary>The pools' items, for the canvas.</summary>
        public static DamageTextObject DamageText
        {
            // Each read loads the registered object again and returns its DamageTextObject.
            get { return Resources.Load<DamageTextObject>("Host/DamageText"); }
        }

        public static GameObject TapEffect
        {
            get { return Resources.Load<GameObject>("Host/TapEffect"); }
        }
    }

    /// <summary>
    /// Stands in for a Unity animation clip whose last event closes its object: length seconds
    /// after the object shows, it calls SelfScript.SelfDestroy, or SelfClose when it is shown
    /// again and again.
    /// </summary>
    public class AnimationEnd : MonoBehaviour
    {
        /// <summary>
        /// Seconds from each show to the close call.
        /// </summary>
        public float length;
        /// <summary>
        /// True calls SelfDestroy when time runs out; false calls SelfClose.
        /// </summary>
        public bool destroy;

        float timer;

        void OnEnable()
        {
            // The countdown restarts every time the object is enabled, so each showing gets the
            // full length.
            timer = length;
        }

        void Update()
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                if (destroy)
                {
                    // This needs a SelfScript on the same object; otherwise GetComponent returns
                    // null and this line throws. skill2Effect and DangerPanel both add one.
                    GetComponent<SelfScript>().SelfDestroy();
                }
                else
                {
                    GetComponent<SelfScript>().SelfClose();
                }
            }
        }
    }
}
