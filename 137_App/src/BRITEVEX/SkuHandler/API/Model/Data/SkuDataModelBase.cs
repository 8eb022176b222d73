namespace BRITEVEX.SkuHandler.API.Model.Data
{
    /// <summary>
    /// The data of a SKU item; kinds of items carry their own model derived from this one.
    /// </summary>
    public class SkuDataModelBase
    {
        public SkuDataModelBase(string subSkuId)
        {
            SubSkuId = subSkuId;
        }

        public string SubSkuId { get; }

        /// <summary>Data added after the item was built (e.g. a card package's info), null until then.</summary>
        public object AdditionalData { get; set; }

        public bool TryAs<T>(out T model) where T : SkuDataModelBase
        {
            model = this as T;
            return model != null;
        }
    }
}
