public class ProductManager
{
    /// <summary>
    /// The diamond packs of the store.
    /// </summary>
    public enum ProductId
    {
        diamond1,
        diamond2,
        diamond3,
        diamond4
    }
}
