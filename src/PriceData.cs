public class PriceData
{
    /// <summary>
    /// FirstCurrency is coins, SecondCurrency diamonds.
    /// </summary>
    public enum CurrencyType
    {
        FirstCurrency,
        SecondCurrency
    }
}
