using UnityEngine;

public class OnTheRunDataLoader : MonoBehaviour
{
    protected static OnTheRunDataLoader instance = null;

    /// <summary>
    /// "low" for the cheaper upgrade prices; any other value keeps the default ones.
    /// </summary>
    public string priceType = "default";

    public static OnTheRunDataLoader Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    public string GetPriceType()
    {
        return priceType;
    }
}
