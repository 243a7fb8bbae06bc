/*
 * Unlocks the current level's hint for coins: the price is deducted and the level's hint key is
 * set to 1, or, if coins fall short, a warning panel is shown.
 */
using UnityEngine;

public class BuyHint : MonoBehaviour
{
    public GameObject notEnoughMoney;
    public void buyHint(int price)
    {
        if(PlayerPrefs.GetInt("Coins") >= price)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - price);
            PlayerPrefs.SetInt("AdWatchedForHint" + Hint.getLevelNummer(), 1);
        }
        else
        {
            notEnoughMoney.SetActive(true);
        }
    }
    public void unloadNotEnoughMoney()
    {
        notEnoughMoney.SetActive(false);
    }
}
