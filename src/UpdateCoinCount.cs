/*
 * Keeps this object's Text showing StaticVariables.mi_TotalCoins. The value is read in Awake and
 * again every frame, so changes made elsewhere appear by the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateCoinCount : MonoBehaviour {

    public Text _CoinText;

    /// <summary>
    /// -1 until Awake copies in the real coin total.
    /// </summary>
    int currentCoinVal = -1;

    void Awake()
    {
        _CoinText = gameObject.GetComponent<Text>();
        currentCoinVal = StaticVariables.mi_TotalCoins;
        _CoinText.text = "" + currentCoinVal;
    }

    void Update()
    {
        currentCoinVal = StaticVariables.mi_TotalCoins;
        _CoinText.text = "" + currentCoinVal;
    }

}
