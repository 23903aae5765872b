/*
 * Drives the main menu: a set of pages in mg_UIObjs (0 main, 1 settings, 2 store, going by the
 * indexes the buttons use), plus level select, the packs and store tabs, and the upgrade page. UI
 * buttons call OnBtnClick with their name, which plays the click sound and then either swaps pages
 * through Enable_UIObj or toggles the level-select and upgrade panels through Call_LvlSel and
 * Call_Upgrade. Awake publishes the instance in _instance so UpgradeManager can call back into it.
 * _isLS records whether level select or the upgrade page was opened last, which decides where
 * leaving the store returns to.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuHandler : MonoBehaviour {

    /// <summary>
    /// Set in Awake; UpgradeManager reaches the menu through this, so it must run before those
    /// calls.
    /// </summary>
    public static MenuHandler _instance;

    public GameObject[] mg_UIObjs;
    public int mi_PageID;

    public GameObject mg_LvlSel;
    public GameObject mg_Packs;
    public GameObject mg_Store;

    public GameObject mg_BtnPacks;
    public GameObject mg_BtnStore;
    public Sprite spr_Sel;
    public Sprite spr_Desel;

    public GameObject Text_SoundOn;
    public GameObject Text_SoundOff;

    public GameObject[] mg_BtnUAlvls;
    public GameObject mg_BtnNoads;

    public bool _isLS;
    public GameObject mg_Upgrade;

	void Awake ()
    {
        _instance = this;
    }

    void Start ()
    {
        // The sound status doubles as the listener volume, so a status of 1 plays at full volume
        // and 0 silences everything.
        AudioListener.volume = StaticVariables._iSoundStatus;
        // Brings the On/Off labels in line with the stored status before any page is shown.
        checkForSoundButtons();

        if(!StaticVariables.mb_ShowLevelsel)
            StartCoroutine(Enable_UIObj(0));
        else
        {
            // Same pairing as Btn_Play: the panel is activated first, then its handler sets the
            // scroll position.
            Call_LvlSel(true);
            LevelSelectionHandler._instance.Set_ScrollOnPosition();
        }

        // Guarded so the menu still starts when no sound manager instance exists.
        if (Sound_Manager._instance)
        {
            Sound_Manager._instance.Sound_Menu.GetComponent<AudioSource>().Play();
        }
		
	}

    /// <summary>
    /// Always hides the main page and shows or hides level select according to _isactive. Only the
    /// showing path sets _isLS and runs the level-select ad actions, so hiding it, as Btn_StoreM
    /// does, leaves _isLS unchanged.
    /// </summary>
    public void Call_LvlSel(bool _isactive)
    {
        mg_UIObjs[0].gameObject.SetActive(false);
        mg_LvlSel.SetActive(_isactive);

        if (_isactive)
        {
            _isLS = true;

            if (AdManager.instance)
            {
                AdManager.instance.RunActions(AdManager.PageType.LvlSelection, 1, 0);
            }
        }
    }

	void Update ()
    {
	
	}

    public void OnBtnClick(string _str)
    {

        if (Sound_Manager._instance)
        {
            Sound_Manager._instance.Sound_Button.GetComponent<AudioSource>().Play();
        }

        switch(_str)
        {
            case "Btn_Play":

                Call_LvlSel(true);
                LevelSelectionHandler._instance.Set_ScrollOnPosition();
                break;

            case "Btn_Settings":

                StartCoroutine(Enable_UIObj(1));
                break;

            case "Btn_StoreM":

                // Level select is hidden before the store page opens, and _isLS keeps its value,
                // so Btn_StoreBack can return to whichever panel was open.
                Call_LvlSel(false);
                StartCoroutine(Enable_UIObj(2));
                break;

            case "Btn_Store":

                break;

            case "Btn_Packs":
                Call_Packs();
                break;

            case "Btn_SetBack":
                StartCoroutine(Enable_UIObj(0));
                break;

            case "Btn_StoreBack":
                mg_UIObjs[2].GetComponent<PageAnimHandler>().Call_TweenOut();
                mg_UIObjs[2].SetActive(false);

                // true means the store was reached from level select; false means it came from the
                // upgrade page, for example through UpgradeManager's Btn_StoreUp.
                if (_isLS)
                {
                    Call_LvlSel(true);
                    LevelSelectionHandler._instance.Set_ScrollOnPosition();
                }
                else
                {
                    // Call_Upgrade(true) also hides level select and clears _isLS.
                    Call_Upgrade(true);
                }
                break;

            case "Btn_MG":
                AdManager.instance.ShowMoreGames();
                break;

            case "Btn_LB":
                AdManager.instance.ShowLeaderBoards ();
                break;

            case "Btn_Ach":
                AdManager.instance.ShowAchievements ();
                break;

            case "Btn_SignIn":
                break;

            case "Btn_Sound":
                Sound_Manager._instance.ChangeSoundState();
                // The labels are refreshed 0.1 s later from StaticVariables._iSoundStatus instead
                // of in this call.
                Invoke("checkForSoundButtons", 0.1f);
                break;

            case "Btn_FreeCash":

                break;

            case "Btn_Promo":
                
                break;
            case "Btn_LSBack":

                // Starts the coroutine's swap to the main page, then hides level select right
                // away; the page changes themselves happen on later frames.
                StartCoroutine(Enable_UIObj(0));
                Call_LvlSel(false);
                break;
        }
    }

    /// <summary>
    /// Only a status of exactly 1 shows the On label; any other value shows Off.
    /// </summary>
    void checkForSoundButtons() {
        if (StaticVariables._iSoundStatus == 1)
        {
            Text_SoundOff.SetActive(false);
            Text_SoundOn.SetActive(true);
        }
        else
        {
            Text_SoundOn.SetActive(false);
            Text_SoundOff.SetActive(true);
        }
    }

    /// <summary>
    /// Swaps pages by tweening out and deactivating every entry in mg_UIObjs, waiting 0.1 s, then
    /// activating page ID and tweening it in. ID must be a valid index. Only page 0 triggers the
    /// menu ad actions.
    /// </summary>
    public IEnumerator Enable_UIObj(int ID)
    {
        Debug.Log("ID::::" + ID);
        // Yields first, so the swap begins on a later frame than the click that started it.
        yield return new WaitForSeconds(0);

        for (int a = 0; a < mg_UIObjs.Length; a++)
        {
            mg_UIObjs[a].GetComponent<PageAnimHandler>().Call_TweenOut();
            mg_UIObjs[a].gameObject.SetActive(false);
        }


        yield return new WaitForSeconds(0.1f);

        mg_UIObjs[ID].gameObject.SetActive(true);
        mg_UIObjs[ID].GetComponent<PageAnimHandler>().Call_TweenIn();

        if (ID == 0)
        {
            if (AdManager.instance)
            {
                AdManager.instance.RunActions(AdManager.PageType.Menu, 1, 0);
            }
        }
    }

    void Call_Store()
    {
        
    }

    /// <summary>
    /// iTween OnUpdate target for the store fade; _val is the tweened alpha applied to the store's
    /// CanvasGroup.
    /// </summary>
    void SpriteFade(float _val)
    {
        mg_Store.gameObject.GetComponent<CanvasGroup>().alpha = _val;
    }

    /// <summary>
    /// Deactivates _Obj after _delay seconds, so it can be hidden once a tween has had time to
    /// finish.
    /// </summary>
    IEnumerator DisableObj(float _delay,GameObject _Obj)
    {
        yield return new WaitForSeconds(_delay);
        _Obj.SetActive(false);
    }

    /// <summary>
    /// Marks the Packs tab as selected, fades Packs in from 0 to 1 over 0.5 s, and fades Store out.
    /// </summary>
    void Call_Packs()
    {
        mg_BtnPacks.GetComponent<Image>().sprite = spr_Sel;
        mg_BtnStore.GetComponent<Image>().sprite = spr_Desel;

        mg_Packs.SetActive(true);

        iTween.ValueTo(mg_Packs.gameObject, iTween.Hash("from", 0, "to", 1, "Time", 0.5f, "easetype", iTween.EaseType.linear, "OnUpdate", "SpriteFadeP", "OnComplete", "OnFadeComplete", "OnCompleteTarget", this.gameObject, "onupdatetarget", this.gameObject));
        // Store fades from whatever alpha it has now, so a half-faded store continues smoothly to
        // 0 over 0.15 s.
        iTween.ValueTo(mg_Store.gameObject, iTween.Hash("from", mg_Store.gameObject.GetComponent<CanvasGroup>().alpha, "to", 0, "Time", 0.15f, "easetype", iTween.EaseType.linear, "OnUpdate", "SpriteFade", "OnComplete", "OnFadeComplete", "OnCompleteTarget", this.gameObject, "onupdatetarget", this.gameObject));

        // 0.25 s is past the 0.15 s store fade, so the store is deactivated only after it has
        // faded out.
        StartCoroutine(DisableObj(0.25f, mg_Store));

    }

    /// <summary>
    /// iTween OnUpdate target for the packs fade, the counterpart of SpriteFade.
    /// </summary>
    void SpriteFadeP(float _val)
    {
        mg_Packs.gameObject.GetComponent<CanvasGroup>().alpha = _val;
    }

    /// <summary>
    /// Shows the upgrade page and hides level select, or does the reverse. Opening clears _isLS and
    /// tweens the page in. Closing deactivates every gun model through UpgradeManager._instance,
    /// which must exist at that point.
    /// </summary>
    public void Call_Upgrade(bool _status)
    {
        Call_LvlSel(!_status);

        mg_Upgrade.SetActive(_status);
        if (_status)
        {
            _isLS = false;
            mg_Upgrade.GetComponent<PageAnimHandler>().Call_TweenIn();
        }

        if (!_status)
        {
            for (int a = 0; a < UpgradeManager._instance.mg_Guns.Length; a++)
            {
                UpgradeManager._instance.mg_Guns[a].SetActive(false);

            }
        }
    }



	
}
