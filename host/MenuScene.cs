// The menu scene (0_Menu) and the loading screen (LoadingScene), as their scene files hold them.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Fx = TweenHandler.e_EffectType;
using From = TweenHandler.e_SlideFrom;

namespace GameHost
{
    public static partial class Scenes
    {
        /// <summary>
        /// The five gun tables are parallel: index i in each describes the same gun, and each holds
        /// 20 entries. Menu hands them to UpgradeManager and makes one Gun object per name, so
        /// adding a gun means adding an entry at the same index in all five.
        /// </summary>
        static readonly string[] GunNames = { "M4A1", "AK-47", "SCAR-L", "FAMAS", "G36C", "AUG A3", "M16A4", "TAR-21", "HK416", "AN-94",
            "M24", "Dragunov", "L96A1", "M82 Barrett", "AWM", "M40A3", "SV-98", "Intervention", "DSR-1", "CheyTac M200" };
        static readonly float[] FireRates = { 60, 64, 68, 70, 74, 78, 82, 86, 90, 95, 10, 12, 14, 16, 18, 20, 22, 25, 28, 30 };
        static readonly float[] ReloadTimes = { 2.5f, 2.4f, 2.3f, 2.2f, 2.1f, 2f, 1.9f, 1.8f, 1.7f, 1.6f, 3.5f, 3.4f, 3.3f, 3.2f, 3.1f, 3f, 2.9f, 2.8f, 2.7f, 2.5f };
        static readonly float[] Ranges = { 40, 42, 45, 48, 50, 53, 56, 59, 62, 65, 80, 82, 84, 86, 88, 90, 92, 94, 97, 100 };
        static readonly int[] GunCosts = { 0, 1500, 2500, 3500, 5000, 6500, 8000, 10000, 12000, 15000,
            4000, 6000, 8000, 10000, 12500, 15000, 18000, 21000, 25000, 30000 };

        /// <summary>
        /// The click handler gets arg when one is given, otherwise the button's own name, so one
        /// OnBtnClick can tell buttons apart by name: Btn("Btn_Level3", ..., ls.OnBtnClick) calls
        /// OnBtnClick("Btn_Level3"). A null handler gives B.Button null instead of an action.
        /// </summary>
        static GameObject Btn(string name, Transform parent, Action<string> handler, string arg = null)
        {
            var g = B.Button(name, parent, handler == null ? null : () => handler(arg ?? name)).gameObject;
            g.AddComponent<UIButtonClickAnimation>();
            return g;
        }

        /// <summary>
        /// Configures a TweenHandler on g and returns g, so calls can wrap Btn and B.Image. Scale
        /// effects ease with a bounce and every other effect runs linearly; mb_IsText is set from
        /// whether g carries a Text.
        /// </summary>
        static GameObject Tw(GameObject g, Fx fx, float time = 0.4f, float delay = 0f, From from = From.None)
        {
            B.Add<TweenHandler>(g, t =>
            {
                t.m_EffectType = fx; t.mf_Time = time; t.mf_Delay = delay; t.m_SlideFrom = from;
                t.effectType = fx == Fx.Scale ? iTween.EaseType.easeOutBounce : iTween.EaseType.linear;
                t.mf_AlphaVal = 1f; t.mb_IsText = g.GetComponent<Text>() != null;
            });
            return g;
        }

        /// <summary>
        /// Each page gets a PageAnimHandler; active defaults to false, so only a page asked for
        /// with true is built active.
        /// </summary>
        static GameObject Page(string name, Transform parent, bool active = false)
        {
            var g = B.Ui(name, parent, active);
            g.AddComponent<PageAnimHandler>();
            return g;
        }

        static void Menu()
        {
            var sm = B.Obj("Sound_Manager");
            var snd = sm.AddComponent<Sound_Manager>();
            // Each clip gets its own AudioSource on a child of Sound_Manager with playOnAwake off,
            // so nothing sounds until played; only the two background tracks loop.
            Func<string, bool, AudioSource> audio = (n, loop) => B.Add<AudioSource>(B.Obj(n, sm.transform), a => { a.loop = loop; a.playOnAwake = false; });
            snd.Sound_Menu = audio("Sound_Menu", true);
            snd.Sound_PlayBG = audio("Sound_PlayBG", true);
            snd.Sound_LeveFail = audio("Sound_LeveFail", false);
            snd.Sound_Levelcomplete = audio("Sound_Levelcomplete", false);
            snd.Sound_Button = audio("Sound_Button", false);
            snd.Sound_Bullet = audio("Sound_Bullet", false);
            snd.Sound_Explosion = audio("Sound_Explosion", false);
            B.Obj("AdManager").AddComponent<AdManager>();
            B.Obj("EventSystem").AddComponent<EventSystem>();
            B.Obj("QualitySettings").AddComponent<QualitySettingsInGame>();

            var canvas = B.Ui("Canvas", null);
            canvas.AddComponent<Canvas>();
            var mh = canvas.AddComponent<MenuHandler>();
            // Every button wired with menu reports its own name to MenuHandler.OnBtnClick.
            Action<string> menu = mh.OnBtnClick;
            var c = canvas.transform;
            var coins = B.Text("Text_Coins", B.Ui("CoinBar", c).transform);
            B.Add<UpdateCoinCount>(coins.gameObject, u => u._CoinText = coins);

            // MainMenu is the only page built with active = true; Settings and Store start hidden.
            var main = Page("MainMenu", c, true).transform;
            Tw(B.Image("Logo", main).gameObject, Fx.Scale);
            var play = Tw(Btn("Btn_Play", main, menu), Fx.Scale, 0.5f, 0.2f);
            B.Add<ColorChange>(B.Image("Glow", play.transform).gameObject, cc => { cc.Is_Image = true; cc.TimeToTranslate = 1f; });
            Tw(Btn("Btn_Settings", main, menu), Fx.Slide, 0.3f, 0.1f, From.Left);
            Tw(Btn("Btn_StoreM", main, menu), Fx.Slide, 0.3f, 0.2f, From.Left);
            foreach (var n in new[] { "Btn_MG", "Btn_LB", "Btn_Ach" }) Tw(Btn(n, main, menu), Fx.Slide, 0.3f, 0.1f, From.Right);

            var settings = Page("Settings", c);
            var setPanel = Tw(B.Image("Panel", settings.transform).gameObject, Fx.Scale).transform;
            var sound = Btn("Btn_Sound", setPanel, menu).transform;
            mh.Text_SoundOn = B.Text("Text_SoundOn", sound, "Sound: On").gameObject;
            mh.Text_SoundOff = B.Text("Text_SoundOff", sound, "Sound: Off").gameObject;
            Btn("Btn_SetBack", setPanel, menu);

            var store = Page("Store", c);
            var storePanel = Tw(B.Image("Panel", store.transform).gameObject, Fx.Scale).transform;
            mh.mg_BtnPacks = Btn("Btn_Packs", storePanel, menu);
            mh.mg_BtnStore = Btn("Btn_Store", storePanel, menu);
            mh.spr_Sel = new Sprite { name = "Tab_Selected" };
            mh.spr_Desel = new Sprite { name = "Tab_Deselected" };
            mh.mg_Store = B.Ui("mg_Store", storePanel);
            mh.mg_Store.AddComponent<CanvasGroup>();
            var freeCash = Btn("Btn_FreeCash", mh.mg_Store.transform, menu);
            var promo = Btn("Btn_Promo", mh.mg_Store.transform, menu);
            // Unlike mg_Store, the Packs group is passed active false and starts at alpha 0.
            mh.mg_Packs = B.Ui("mg_Packs", storePanel, false);
            mh.mg_Packs.AddComponent<CanvasGroup>().alpha = 0f;
            // Built with no handler, so these buttons carry no click action from Btn.
            mh.mg_BtnNoads = Btn("mg_BtnNoads", mh.mg_Packs.transform, null);
            mh.mg_BtnUAlvls = new[] { Btn("mg_BtnUAlvls", mh.mg_Packs.transform, null) };
            Btn("Btn_StoreBack", storePanel, menu);
            // StoreBtnHighlight is given the two tab buttons and the two store buttons, four in
            // all.
            store.AddComponent<StoreBtnHighlight>().mlist_Btns.AddRange(new[] { mh.mg_BtnPacks, mh.mg_BtnStore, freeCash, promo });
            mh.mg_UIObjs = new[] { main.gameObject, settings, store };

            mh.mg_LvlSel = B.Ui("mg_LvlSel", c, false);
            var ls = mh.mg_LvlSel.AddComponent<LevelSelectionHandler>();
            var content = B.Ui("mr_ScrollContent", mh.mg_LvlSel.transform);
            ls.mr_ScrollContent = (RectTransform)content.transform;
            ls.mf_ScrollStep = 250f;
            // Fifteen level buttons named Btn_Level1 to Btn_Level15, with mg_Locks[i] a child of
            // mg_LevelBtns[i] so both arrays share indices. LevelSelectionHandler parses the
            // number after "Btn_Level" and shifts the content by -(unlocked - 1) * 250: with 4
            // levels open, x becomes -750.
            ls.mg_LevelBtns = new GameObject[15];
            ls.mg_Locks = new GameObject[15];
            for (int i = 0; i < 15; i++)
            {
                ls.mg_LevelBtns[i] = Btn("Btn_Level" + (i + 1), content.transform, ls.OnBtnClick);
                ls.mg_Locks[i] = B.Image("Lock", ls.mg_LevelBtns[i].transform).gameObject;
            }
            Btn("Btn_LSBack", mh.mg_LvlSel.transform, menu);

            mh.mg_Upgrade = Page("mg_Upgrade", c);
            var up = mh.mg_Upgrade.AddComponent<UpgradeManager>();
            Action<string> upg = up.OnBtnClick;
            var u = mh.mg_Upgrade.transform;
            var guns = B.Ui("Guns", u).transform;
            up.mg_Guns = new GameObject[GunNames.Length];
            // One Gun object per name, Gun1 to Gun20, each switched off once made.
            for (int i = 0; i < GunNames.Length; i++) up.mg_Guns[i] = B.Obj("Gun" + (i + 1), guns);
            foreach (var g in up.mg_Guns) g.SetActive(false);
            up.ms_GunNames = GunNames; up.mf_FireRate = FireRates; up.mf_ReloadTime = ReloadTimes; up.mf_Range = Ranges; up.mi_GunCost = GunCosts;
            var stats = Tw(B.Ui("GunDetails", u), Fx.Slide, 0.3f, 0f, From.Right).transform;
            up.Text_GunName = B.Text("Text_GunName", stats);
            up.Text_FireRate = B.Text("Text_FireRate", stats);
            up.Text_ReloadTime = B.Text("Text_ReloadTime", stats);
            up.Text_Range = B.Text("Text_Range", stats);
            up.mg_BtnPrev = Btn("Btn_PrevUpgrade", u, upg);
            up.mg_BtnNext = Btn("Btn_NextUpgrade", u, upg);
            // This Btn_Play reports to UpgradeManager, while the main menu's Btn_Play of the same
            // name reports to MenuHandler; the handler, not the name, decides which runs.
            up.mg_BtnPlay = Tw(Btn("Btn_Play", u, upg), Fx.Scale, 0.4f, 0.2f);
            var arrows = B.Ui("PlayArrows", up.mg_BtnPlay.transform).AddComponent<ArrowAnimation>();
            arrows.Arrows = new GameObject[3];
            // Three arrow images under the play button, each hidden once made.
            for (int i = 0; i < 3; i++) { arrows.Arrows[i] = B.Image("Arrow" + (i + 1), arrows.transform).gameObject; arrows.Arrows[i].SetActive(false); }
            up.mg_BtnBuy = Btn("Btn_Buy", u, upg);
            up.Text_GunCost = B.Text("Text_GunCost", up.mg_BtnBuy.transform);
            up.mg_BtnYoutube = Btn("Btn_Youtube", u, upg);
            up.mg_BtnUnlockAllUpgrades = new[] { Btn("mg_BtnUnlockAllUpgrades", u, null) };
            Btn("Btn_StoreUp", u, upg);
            // The lambda ignores the name it is given and opens the consumables panel;
            // Btn_ConsumablesBack below closes it the same way with false.
            Btn("Btn_Consumables", u, _ => up.Call_Consumables(true));
            Btn("Btn_Back", u, upg);

            // The consumables panel hangs from the canvas, not the upgrade page, and is passed
            // active false.
            up.mg_Consumables = B.Ui("mg_Consumables", c, false);
            var cons = up.mg_Consumables.transform;
            // Builds one consumable row: a holder, its buy button reporting to UpgradeManager with
            // a ButtonClickEffect, and a count text. The text name follows the buy name:
            // "Btn_BuyGrenede" gives Text_GrenedeCount and any other name gives
            // Text_FireBottleCount.
            Func<string, string, Text> item = (holder, buy) =>
            {
                var h = B.Ui(holder, cons).transform;
                Btn(buy, h, upg).AddComponent<ButtonClickEffect>();
                return B.Text(buy == "Btn_BuyGrenede" ? "Text_GrenedeCount" : "Text_FireBottleCount", h);
            };
            up.Text_GrenedeCount = item("Grenade", "Btn_BuyGrenede");
            up.Text_FireBottleCount = item("FireBottle", "Btn_BuyFireBottle");
            Btn("Btn_ConsumablesBack", cons, _ => up.Call_Consumables(false));
        }

        /// <summary>
        /// Builds its own EventSystem and a Canvas holding a single LoadingPage.
        /// </summary>
        static void Loading()
        {
            B.Obj("EventSystem").AddComponent<EventSystem>();
            var canvas = B.Ui("Canvas", null);
            canvas.AddComponent<Canvas>();
            var page = B.Ui("LoadingPage", canvas.transform);
            var bar = B.Image("_ProgressBarSlider", page.transform, 0f);
            // A Filled image shows only the part of the bar set by its fill amount.
            bar.type = Image.Type.Filled;
            B.Add<LoadingPage>(page, lp =>
            {
                // The bar goes to LoadingPage through B.Set under the name _ProgressBarSlider; the
                // two texts are assigned directly and start as "0 %" and "Loading".
                B.Set(lp, "_ProgressBarSlider", bar);
                lp.txt_Loading1 = B.Text("txt_Loading1", page.transform, "0 %");
                lp.txt_Loading = B.Text("txt_Loading", page.transform, "Loading");
            });
        }

    }
}
