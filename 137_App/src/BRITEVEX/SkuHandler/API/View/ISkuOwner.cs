namespace BRITEVEX.SkuHandler.API.View
{
    /// <summary>
    /// A view that holds a SKU item's icon and, when it supports text, its caption.
    /// </summary>
    public interface ISkuOwner
    {
        bool IsSupportText { get; }

        void SetText(string text);

        void AddSku(ISkuIcon skuIcon);
    }
}
