/*
 * Reads and changes the coin and diamond totals and car ownership straight from PlayerPrefs,
 * holding no copy in memory. A missing key counts as zero.
 */
using UnityEngine;

/// <summary>
/// The player's saved cars and currency, kept in PlayerPrefs.
/// </summary>
public class PlayerPersistentData : MonoBehaviour
{
    public class PlayerData
    {
        public bool owned;
    }

    protected static PlayerPersistentData instance = null;

    public static PlayerPersistentData Instance
    {
        get { return instance; }
    }

    public int Coins
    {
        get { return PlayerPrefs.GetInt("coins", 0); }
    }

    public int Diamonds
    {
        get { return PlayerPrefs.GetInt("diamonds", 0); }
    }

    void Awake()
    {
        instance = this;
    }

    public PlayerData GetPlayerData(OnTheRunGameplay.CarId carId)
    {
        PlayerData data = new PlayerData();
        // The key is the car's enum name plus "_owned", for example "jett_owned", and only a
        // stored 1 counts as owned.
        data.owned = PlayerPrefs.GetInt(carId + "_owned", 0) == 1;
        return data;
    }

    public void IncrementCurrency(PriceData.CurrencyType currency, int amount)
    {
        // Every currency other than FirstCurrency goes to diamonds. A negative amount lowers the
        // stored total.
        string key = currency == PriceData.CurrencyType.FirstCurrency ? "coins" : "diamonds";
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + amount);
    }
}
