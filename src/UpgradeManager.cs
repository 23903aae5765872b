/*
 * Runs the gun upgrade screen: browsing guns, showing their stats, buying them with coins and
 * starting the chosen level. mi_UpgradeID is a 1-based gun number, and gun n reads element n-1 of
 * mg_Guns, the stat arrays, mi_GunCost and the character string StaticVariables.strUnlockedDinos,
 * where '1' marks an unlocked gun. OnEnable loads the saved selection. Next, Prev, BackStore and
 * purchases redraw through SelectGun and Dispaly_Gun, which refresh the model, arrows, stats and
 * buy button. Coins, unlocks, consumable counts and the scene to load all live in StaticVariables,
 * and pages are switched through MenuHandler._instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.SceneManagement;

public class UpgradeManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake; MenuHandler.Call_Upgrade uses it to hide every gun model.
    /// </summary>
    public static UpgradeManager _instance;

    /// <summary>
    /// Valid values run from 1 to mg_Guns.Length, since every use subtracts 1 before indexing.
    /// </summary>
    public int mi_UpgradeID;
    public GameObject[] mg_Guns;

    [Header("GUN DETAILS")]
    public Text Text_GunName;
    public Text Text_FireRate;
    public Text Text_ReloadTime;
    public Text Text_Range;

    /// <summary>
    /// Parallel to mg_Guns: index i describes gun i+1, so each array needs at least mg_Guns.Length
    /// entries.
    /// </summary>
    public string[] ms_GunNames;
    public float[] mf_FireRate;
    public float[] mf_ReloadTime;
    public float[] mf_Range;

    [Header("Button Visibility")]
    public GameObject mg_BtnPlay;
    public GameObject mg_BtnBuy;
    public GameObject mg_BtnYoutube;
    public Text Text_GunCost;
    public GameObject mg_BtnNext;
    public GameObject mg_BtnPrev;
    /// <summary>
    /// Only element 0 is used, by Check_BtnVisibility.
    /// </summary>
    public GameObject[] mg_BtnUnlockAllUpgrades;


    [Header("GUNS Cost")]
    public int[] mi_GunCost;

    [Header("Consumables")]
    public Text Text_GrenedeCount;
    public Text Text_FireBottleCount;

    public GameObject mg_Consumables;

    void Awake()
    {
        _instance = this;
    }

    void OnEnable()
    {
        // Starts from the saved selection each time the page is enabled, so any unsaved browsing
        // is dropped.
        mi_UpgradeID = StaticVariables.mi_SelectedGun;
        // The gun is drawn after 0.1 s, while the unlock-all button check runs right away.
        StartCoroutine(Dispaly_Gun(0.1f));
        Check_BtnVisibility();

        // The sound status is reused as the listener volume, as in MenuHandler.Start.
        AudioListener.volume = StaticVariables._iSoundStatus;

        if (Sound_Manager._instance)
        {
            Sound_Manager._instance.Sound_Menu.GetComponent<AudioSource>().Play();
        }

        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.Upgrade, 1, 0);
        }
    }

    void Disable()
    {
        if (_instance)
            _instance = null;
    }

    public void OnBtnClick(string _str)
    {
        if (Sound_Manager._instance)
        {
            Sound_Manager._instance.Sound_Button.GetComponent<AudioSource>().Play();
        }

        switch (_str)
        {
            case "Btn_Play":

                char[] _unlock = StaticVariables.strUnlockedDinos.ToCharArray();
                // A locked gun goes down the buy path instead of starting play. For example, ID 2
                // with flags "10" reads '0' and calls PurchaseCheck.
                if (_unlock[mi_UpgradeID - 1] == '1')
                {
                    LoadLevel();
                }
                else
                {
                    OnBtnClick("Btn_Buy");
                }
                break;

            case "Btn_NextUpgrade":
                // Next stops at the last gun and Prev stops at gun 1, keeping mi_UpgradeID within
                // 1..mg_Guns.Length.
                if (mi_UpgradeID < mg_Guns.Length)
                {
                    mi_UpgradeID++;
                    SelectGun(mi_UpgradeID);
                }

                break;
            case "Btn_PrevUpgrade":
                if (mi_UpgradeID > 1)
                {
                    mi_UpgradeID--;
                    SelectGun(mi_UpgradeID);
                }
                break;

            case "Btn_Buy":
                PurchaseCheck();
                break;

            case "Btn_Back":
                // Closing the upgrade page reopens level select and deactivates the gun models.
                MenuHandler._instance.Call_Upgrade(false);
                break;

            case "Btn_Youtube":
                Invoke("OnYoutube", 1);
                break;

            case "Btn_StoreUp":
                Debug.Log("---------------- STORE");
                // Hides the gun models and the upgrade page, then opens store page 2 directly.
                // _isLS is still false from Call_Upgrade(true), so the store's back button returns
                // here.
                Disable_Upgrade();
                MenuHandler._instance.mg_Upgrade.SetActive(false);
                MenuHandler._instance.mg_UIObjs[2].gameObject.SetActive(true);
                MenuHandler._instance.mg_UIObjs[2].GetComponent<PageAnimHandler>().Call_TweenIn();
                break;
            case "Btn_Packs":
                Call_Packs();
                break;

            case "Btn_BackStore":
                // Discards the gun being browsed and redraws the saved selection after 0.2 s.
                mi_UpgradeID = StaticVariables.mi_SelectedGun;
                StartCoroutine(Dispaly_Gun(0.2f));
                break;

            case "Btn_BuyGrenede":
                // A grenade costs 800 coins. With 1000 coins the balance drops to 200 and the
                // count rises by one; below 800, nothing changes.
                if(StaticVariables.mi_TotalCoins>= 800)
                {
                    StaticVariables.mi_TotalCoins -= 800;
                    StaticVariables._iGrenedeCount++;
                    UpdateConsumables();
                }
                else
                {
                    Debug.Log("---- You Don't have Enough Coins");
                }
                break;

            case "Btn_BuyFireBottle":
                // A fire bottle costs 1100 coins and follows the same check, deduct and refresh
                // pattern.
                if (StaticVariables.mi_TotalCoins >= 1100)
                {
                    StaticVariables.mi_TotalCoins -= 1100;
                    StaticVariables._iFireBottleCount++;
                    Debug.Log("----FireBtle::::" + StaticVariables._iFireBottleCount);
                    UpdateConsumables();
                }
                else
                {
                    Debug.Log("---- You Don't have Enough Coins");
                }
                break;
        }
    }

    /// <summary>
    /// Hides every gun model but leaves the page itself active.
    /// </summary>
    void Disable_Upgrade()
    {
        for (int a = 0; a < mg_Guns.Length; a++)
        {
            mg_Guns[a].SetActive(false);
        }
    }

    void Call_Store()
    {

    }

    void SpriteFade(float _val)
    {
    }

    IEnumerator DisableObj(float _delay, GameObject _Obj)
    {
        yield return new WaitForSeconds(_delay);
        _Obj.SetActive(false);
    }

    void Call_Packs()
    {

    }

    void SpriteFadeP(float _val)
    {
    }

    void Check_Warn()
    {
    }

    /// <summary>
    /// Sets the current gun and redraws it after 0.15 s. There is no range check, so callers must
    /// pass a value from 1 to mg_Guns.Length.
    /// </summary>
    public void SelectGun(int ID)
    {
        mi_UpgradeID = ID;
        StartCoroutine(Dispaly_Gun(0.15f));
    }

    /// <summary>
    /// Redraws after _delay. Each pending call reads mi_UpgradeID when it resumes, so overlapping
    /// calls all draw the latest selection.
    /// </summary>
    public IEnumerator Dispaly_Gun(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        Check_Warn();

        for (int a = 0; a < mg_Guns.Length; a++)
        {
            mg_Guns[a].SetActive(false);
        }
        // Only the current model stays active; it then slides in from x = -15 over 0.15 s.
        mg_Guns[mi_UpgradeID - 1].SetActive(true);

        iTween.MoveFrom(mg_Guns[mi_UpgradeID-1].gameObject, iTween.Hash(
                                                    "x", -15, "time", 0.15f, 
                                                    "easetype", iTween.EaseType.linear));

        // With 5 guns, ID 5 hides Next and ID 1 hides Prev; a single gun hides both arrows.
        if (mi_UpgradeID < mg_Guns.Length)
        {
            mg_BtnNext.SetActive(true);
        }
        else
        {
            mg_BtnNext.SetActive(false);
        }

        if (mi_UpgradeID <= 1)
        {
            mg_BtnPrev.SetActive(false);
        }
        else
        {
            mg_BtnPrev.SetActive(true);
        }

        // Fire rate and range get a " %" suffix and reload time an "s", so a reload value of 1.5
        // shows as "1.5s".
        Text_GunName.text = "" + ms_GunNames[mi_UpgradeID -1];
        Text_FireRate.text = "" + mf_FireRate[mi_UpgradeID - 1] + " %";
        Text_Range.text = "" + mf_Range[mi_UpgradeID - 1] + " %";
        Text_ReloadTime.text = "" + mf_ReloadTime[mi_UpgradeID - 1]+ "s";

        Check_GunAvailability();
    }

    void Assign_GunDetails()
    {
    }

    /// <summary>
    /// An unlocked gun hides the buy button; a locked one shows it with its price. The video button
    /// is hidden in both cases.
    /// </summary>
    void Check_GunAvailability()
    {
        char[] _unlock = StaticVariables.strUnlockedDinos.ToCharArray();
        if (_unlock[mi_UpgradeID -1] == '1')
        {
            mg_BtnYoutube.SetActive(false);
            mg_BtnBuy.SetActive(false);
        }
        else
        {
            mg_BtnYoutube.SetActive(false);
            mg_BtnBuy.SetActive(true);
            Text_GunCost.text = "" + mi_GunCost[mi_UpgradeID-1];
        }
    }

    /// <summary>
    /// Saves the current gun as the selection, then picks the environment scene by checking the
    /// mud, military and city level lists in that order. A level found in none of them keeps the
    /// previous _sSceneToLoad. The loading scene is always the one loaded.
    /// </summary>
    public void LoadLevel()
    {
        StaticVariables.mi_SelectedGun = mi_UpgradeID;

        if (StaticVariables._iMudEnviLevels.Contains(StaticVariables.mi_CurrentLevel))
        {
            StaticVariables._sSceneToLoad = "1_Mud_Envi";
        }
        else if (StaticVariables._iMilitaryLevels.Contains(StaticVariables.mi_CurrentLevel))
        {
            StaticVariables._sSceneToLoad = "2_Military_Envi";
        }
        else if (StaticVariables._iCityLevels.Contains(StaticVariables.mi_CurrentLevel))
        {
            StaticVariables._sSceneToLoad = "3_City_Envi";
        }
        SceneManager.LoadScene("LoadingScene");
    }

    /// <summary>
    /// Buys the current gun with coins when the balance covers its price, otherwise hands off to an
    /// in-app purchase. Button states are refreshed afterwards in both cases.
    /// </summary>
    void PurchaseCheck()
    {
        if(mi_GunCost[mi_UpgradeID-1] <= StaticVariables.mi_TotalCoins)
        {
            Debug.Log("---- Purchase  Success");
            // A cost of 500 with 1200 coins leaves 700, and flags "1100" for gun 3 become "1110".
            StaticVariables.mi_TotalCoins -= mi_GunCost[mi_UpgradeID-1];
            char[] _unlock = StaticVariables.strUnlockedDinos.ToCharArray();
            _unlock[mi_UpgradeID -1] = '1';
            // The string is rebuilt from the edited array, so only that one character changes.
            StaticVariables.strUnlockedDinos = string.Empty;
            foreach(char _c in _unlock)
            {
                StaticVariables.strUnlockedDinos += _c.ToString();
            }
            Check_GunAvailability();
        }
        else
        {
            Debug.Log("----  Call Inapp Purchase");

            // Not enough coins: this calls AdManager.BuyItem with item 1, and nothing is unlocked
            // in this branch.
            if (AdManager.instance)
            {
                AdManager.instance.BuyItem(1, true, null);
            }
        }

        Check_BtnVisibility();
    }

    void OnYoutube()
    {
    }

    /// <summary>
    /// Replaces the unlock flags with the reference string strUnlockedGunRef, then refreshes the
    /// buy and unlock-all buttons.
    /// </summary>
    public void UnlockAllUpgrades()
    {
        Debug.Log("---- Unlocked Upgrades");

        StaticVariables.strUnlockedDinos = StaticVariables.strUnlockedGunRef;
        Check_GunAvailability();
        Check_BtnVisibility();
    }

    /// <summary>
    /// The unlock-all button is hidden only once the flags equal strUnlockedGunRef exactly; this
    /// method never shows it again.
    /// </summary>
    public void Check_BtnVisibility()
    {
        if(StaticVariables.strUnlockedDinos == StaticVariables.strUnlockedGunRef)
        {
            mg_BtnUnlockAllUpgrades[0].SetActive(false);
        }
    }

    /// <summary>
    /// Shows or hides the consumables panel and does the reverse to the upgrade page. Closing the
    /// upgrade page this way also reopens level select and hides the gun models. The counts are
    /// refreshed either way.
    /// </summary>
    public void Call_Consumables(bool _status)
    {
        mg_Consumables.SetActive(_status);
        MenuHandler._instance.Call_Upgrade(!_status);
        UpdateConsumables();
    }

    void UpdateConsumables()
    {
        Text_GrenedeCount.text = "" + StaticVariables._iGrenedeCount;
        Text_FireBottleCount.text = "" + StaticVariables._iFireBottleCount;
    }

}
