/*
 * Drives the main menu scene through its pages, sound setting, level locks, gun shop, consumables
 * and loading screen. Each test checks both what show prints and the static and saved values
 * behind it. Menu clears the level-select flag and makes billing answer unpaid before loading the
 * scene, then waits half a second so opening tweens finish. Upgrade builds on Menu by tapping Play
 * and level 1 to reach the upgrade page. Shows finds a button by its bracketed name in the show
 * output.
 */
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MenuTests
    {
        static Play Menu(params (string, object)[] prefs)
        {
            // Static fields keep their values between tests. A test that left this flag set would
            // open the menu on level select.
            StaticVariables.mb_ShowLevelsel = false;
            // Billing requests answer as not paid, so a purchase succeeds only with coins.
            AdManager.TestAnswersPaid = false;
            var p = new Play("0_Menu", prefs);
            p.Do("wait 0.5");
            return p;
        }
        static Play Upgrade(params (string, object)[] prefs)
        {
            var p = Menu(prefs);
            p.Do("tap Btn_Play", "tap Btn_Level1", "wait 0.5");
            return p;
        }
        static bool Shows(Play p, string button) { return p.Show().Contains("[" + button + "]"); }

        [Fact]
        public void PagesOpenAndCloseWithTweens()
        {
            var p = Menu();
            p.Do("tap Btn_Play", "wait 0.5");
            Assert.True(Shows(p, "Btn_Level1") && !Shows(p, "Btn_Settings"));
            p.Do("tap Btn_LSBack", "wait 0.2");
            Assert.True(Shows(p, "Btn_Settings") && !Shows(p, "Btn_Level1"));
            // Going back slides the main buttons in. Just after the tap, Btn_Settings is still
            // left of 0, and half a second later it rests at 0.
            float x = Host.Find("Btn_Settings").GetComponent<RectTransform>().anchoredPosition.x;
            p.Do("wait 0.5");
            Assert.True(x < 0 && Host.Find("Btn_Settings").GetComponent<RectTransform>().anchoredPosition.x == 0);
            p.Do("tap Btn_Settings", "wait 0.5");
            Assert.True(Shows(p, "Btn_Sound") && !Shows(p, "Btn_Play"));
            p.Do("tap Btn_SetBack", "wait 0.5", "tap Btn_StoreM", "wait 0.5");
            Assert.True(Shows(p, "Btn_FreeCash") && !Shows(p, "Btn_Play"));
            p.Do("tap Btn_Packs", "wait 0.5");
            Assert.True(Shows(p, "mg_BtnNoads") && !Shows(p, "Btn_FreeCash"));
            p.Do("tap Btn_StoreBack", "wait 0.5");
            Assert.True(Shows(p, "Btn_Level1") && !Shows(p, "Btn_Packs"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void SoundButtonSwapsLabelsAndIsSaved()
        {
            var p = Menu();
            p.Do("tap Btn_Settings", "wait 0.5", "tap Btn_Sound", "wait 0.2");
            Assert.Contains("Text_SoundOff: \"Sound: Off\"", p.Show());
            Assert.DoesNotContain("Text_SoundOn", p.Show());
            Assert.Contains("SC_Sound = 0", p.Do("prefs"));
            p.Do("tap Btn_Sound", "wait 0.2");
            Assert.Contains("Text_SoundOn: \"Sound: On\"", p.Show());
            Assert.Contains("SC_Sound = 1", p.Do("prefs"));
        }

        [Fact]
        public void ImageAlphaFadesPlayOutTowardClear()
        {
            var p = Menu();
            // Two images fade over 0.6 s: one by alpha, and one by scale with alpha fade on. Each
            // is built inactive, so its fields are set before the component is enabled.
            var fades = new[] { TweenHandler.e_EffectType.AlphaFade, TweenHandler.e_EffectType.Scale }.Select(fx =>
            {
                var g = new GameObject("Fade" + fx);
                g.SetActive(false);
                g.AddComponent<UnityEngine.UI.Image>();
                var t = g.AddComponent<TweenHandler>();
                t.m_EffectType = fx; t.mb_WithAlphaFade = fx == TweenHandler.e_EffectType.Scale; t.mf_Time = 0.6f; t.mf_AlphaVal = 1f;
                g.SetActive(true);
                t.Call_Anim();
                return t;
            }).ToArray();
            p.Do("wait 0.8");
            // Reversing at 0.8 s, when both are fully shown, and checking 0.3 s later, half of
            // 0.6, should leave alpha near 0.5. Hence the range 0.2 to 0.8.
            foreach (var t in fades) t.Reverse_Anim();
            p.Do("wait 0.3");
            foreach (var t in fades) Assert.InRange(t.GetComponent<UnityEngine.UI.Image>().color.a, 0.2f, 0.8f);
        }

        [Fact]
        public void ACoinLabelLeftUnsetFindsItsOwnText()
        {
            var p = Menu(("TotalCoinsA", 1500));
            // The Text is added before UpdateCoinCount, so the label can find it on the same
            // object. The 1500 comes from the TotalCoinsA pref.
            var g = new GameObject("CoinLabel");
            g.AddComponent<UnityEngine.UI.Text>();
            g.AddComponent<UpdateCoinCount>();
            p.Do("wait 0.1");
            Assert.Equal("1500", g.GetComponent<UnityEngine.UI.Text>().text);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void SavedSoundOffStartsMuted()
        {
            var p = Menu(("SC_Sound", 0));
            p.Do("tap Btn_Settings", "wait 0.5");
            Assert.Contains("Text_SoundOff", p.Show());
            // A saved SC_Sound of 0 mutes the listener at start. One tap of Btn_Sound brings the
            // volume back to 1.
            Assert.Equal(0f, AudioListener.volume);
            p.Do("tap Btn_Sound");
            Assert.Equal(1f, AudioListener.volume);
        }

        [Fact]
        public void AdRequestsAndPageActionsGoToAdManager()
        {
            var p = Menu();
            p.Do("tap Btn_MG", "tap Btn_LB", "tap Btn_Ach", "tap Btn_Play", "tap Btn_Level1");
            // Page lines keep their fifth space-separated word without its comma. Other lines drop
            // the 11-character "AdManager: " prefix. The expected list therefore mixes page names
            // with requests.
            Assert.Equal(new[] { "Menu", "show more games", "show leaderboards", "show achievements", "LvlSelection", "Upgrade" },
                p.Host.Lines.Where(l => l.StartsWith("AdManager: ")).Select(l => l.Contains(" page ") ? l.Split(' ')[4].TrimEnd(',') : l.Substring(11)));
        }

        [Fact]
        public void OnlyOpenLevelsOpenTheUpgradePage()
        {
            var p = Menu();
            // With no UnlockedLevelsA pref, a tap on level 2 opens nothing. Level 1 opens the
            // upgrade page and saves SelectedLevelA.
            p.Do("tap Btn_Play", "tap Btn_Level2", "wait 0.5");
            Assert.DoesNotContain("Text_GunName", p.Show());
            p.Do("tap Btn_Level1", "wait 0.5");
            Assert.Contains("Text_GunName: \"M4A1\"", p.Show());
            Assert.Contains("SelectedLevelA = 1", p.Do("prefs"));
        }

        [Fact]
        public void UnlockedLevelsDecideLocksAndButtons()
        {
            var p = Menu(("UnlockedLevelsA", 3));
            p.Do("tap Btn_Play");
            var ls = LevelSelectionHandler._instance;
            // With three levels unlocked, three locks are hidden, including index 2 for level 3.
            // Level 4 stays locked, and level 3 opens and becomes the current level.
            Assert.Equal(3, ls.mg_Locks.Count(l => !l.activeSelf));
            Assert.False(ls.mg_Locks[2].activeSelf);
            ls.OnBtnClick("Btn_Level4");
            Assert.False(MenuHandler._instance.mg_Upgrade.activeSelf);
            ls.OnBtnClick("Btn_Level3");
            Assert.True(MenuHandler._instance.mg_Upgrade.activeSelf);
            Assert.Equal(3, StaticVariables.mi_CurrentLevel);
        }

        [Fact]
        public void UpgradePageBrowsesGunsAndStats()
        {
            var p = Upgrade();
            // The second gun shows its stats, its 1500 cost and the unlock-all button. Back on the
            // first gun, neither Buy nor Previous appears.
            p.Do("tap Btn_NextUpgrade", "wait 0.5");
            var s = p.Show();
            Assert.Contains("Text_GunName: \"AK-47\"", s);
            Assert.Contains("Text_FireRate: \"64 %\"", s);
            Assert.Contains("Text_GunCost: \"1500\"", s);
            Assert.Contains("[mg_BtnUnlockAllUpgrades]", s);
            p.Do("tap Btn_PrevUpgrade", "wait 0.5");
            s = p.Show();
            Assert.Contains("Text_GunName: \"M4A1\"", s);
            Assert.DoesNotContain("[Btn_Buy]", s);
            Assert.DoesNotContain("[Btn_PrevUpgrade]", s);
        }

        [Fact]
        public void BuyingWithEnoughCoinsUnlocksTheGun()
        {
            var p = Upgrade(("TotalCoinsA", 1500));
            // Exactly 1500 coins buys the second gun. Coins fall to 0 and the second character of
            // the unlocked string turns to 1.
            p.Do("tap Btn_NextUpgrade", "wait 0.5", "tap Btn_Buy");
            Assert.Equal(0, StaticVariables.mi_TotalCoins);
            Assert.Equal("11000000000000000000", StaticVariables.strUnlockedDinos);
            Assert.False(Shows(p, "Btn_Buy"));
        }

        [Fact]
        public void BuyingWithTooFewCoinsAsksBillingAndKeepsTheGunLocked()
        {
            var p = Upgrade(("TotalCoinsA", 1499));
            // One coin short, Buy goes to billing, which answers not paid. Coins and the unlocked
            // string stay as they were.
            var lines = p.Do("tap Btn_NextUpgrade", "wait 0.5", "tap Btn_Buy");
            Assert.Contains("AdManager: buy item 1 (consumable): not paid", lines);
            Assert.Equal(1499, StaticVariables.mi_TotalCoins);
            Assert.Equal('0', StaticVariables.strUnlockedDinos[1]);
            Assert.True(Shows(p, "Btn_Buy"));
        }

        [Fact]
        public void UnlockAllButtonHidesWhenEveryGunIsOwned()
        {
            // The strUnlockedSDinos pref is set to the reference string, so every gun starts
            // owned.
            var p = Upgrade(("strUnlockedSDinos", StaticVariables.strUnlockedGunRef));
            Assert.False(Shows(p, "mg_BtnUnlockAllUpgrades"));
        }

        [Fact]
        public void ConsumablesBuyAGrenadeWithCoins()
        {
            var p = Upgrade(("TotalCoinsA", 1000));
            // 1000 coins less a grenade leaves 200, so a grenade costs 800.
            p.Do("tap Btn_Consumables", "tap Btn_BuyGrenede");
            var s = p.Show();
            Assert.Contains("Text_Coins: \"200\"", s);
            Assert.Contains("Text_GrenedeCount: \"3\"", s);
        }

        [Fact]
        public void ConsumablePricesAre800And1100()
        {
            // From 1899 coins, the fire bottle costs 1100 and leaves 799. That is below both
            // prices, so the grenade tap and the two later taps change nothing.
            Upgrade(("TotalCoinsA", 1899));
            var up = UpgradeManager._instance;
            up.OnBtnClick("Btn_BuyFireBottle");
            up.OnBtnClick("Btn_BuyGrenede");
            Assert.Equal((799, 2, 2), (StaticVariables.mi_TotalCoins, StaticVariables._iFireBottleCount, StaticVariables._iGrenedeCount));
            up.OnBtnClick("Btn_BuyGrenede");
            up.OnBtnClick("Btn_BuyFireBottle");
            Assert.Equal((799, 2, 2), (StaticVariables.mi_TotalCoins, StaticVariables._iFireBottleCount, StaticVariables._iGrenedeCount));
        }

        [Fact]
        public void PlayShowsLoadingProgressThenLoadsTheLevel()
        {
            var p = Upgrade();
            // The loading text starts at 0 % and climbs between 2.5 s and 2.8 s. The level scene
            // is active by 3.8 s.
            p.Do("tap Btn_Play");
            Assert.Contains("txt_Loading1: \"0 %\"", p.Show());
            p.Do("wait 2.5");
            int a = int.Parse(Host.Find("txt_Loading1").GetComponent<UnityEngine.UI.Text>().text.Split(' ')[0]);
            p.Do("wait 0.3");
            int b = int.Parse(Host.Find("txt_Loading1").GetComponent<UnityEngine.UI.Text>().text.Split(' ')[0]);
            Assert.True(0 < a && a < b, a + " then " + b);
            p.Do("wait 1");
            Assert.Equal("1_Mud_Envi", Engine.ActiveScene);
        }
    }
}
