using UnityEngine;

/// <summary>
/// Root of the interface; the currency bar below it starts with the saved coins and diamonds.
/// </summary>
public class UIRoot : MonoBehaviour
{
    void Start()
    {
        transform.FindChild("CurrencyBar/CoinsItem/ValueTextField").GetComponent<UITextField>().text = PlayerPersistentData.Instance.Coins.ToString();
        transform.FindChild("CurrencyBar/DiamondsItem/ValueTextField").GetComponent<UITextField>().text = PlayerPersistentData.Instance.Diamonds.ToString();
    }
}
