using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.SkuHandler.API.Model
{
    /// <summary>
    /// A granted or offered goods item (SKU): its server id and its typed data.
    /// </summary>
    public class SkuModel
    {
        public SkuModel(string skuId, SkuDataModelBase data)
        {
            SkuId = skuId;
            Data = data ?? new SkuDataModelBase(string.Empty);
        }

        public string SkuId { get; }

        public SkuDataModelBase Data { get; }

        /// <summary>
        /// The sub-SKU id when the item has one (it names the item in full, as "200060-grand-x"), else the SKU id.
        /// </summary>
        public string UniqueId => string.IsNullOrEmpty(Data.SubSkuId) ? SkuId : Data.SubSkuId;

        /// <summary>The item's data as the given model type, or null when it is of another type.</summary>
        public T GetData<T>() where T : SkuDataModelBase
        {
            return Data as T;
        }

        /// <summary>The data a provider added to the item, or null when there is none of that type.</summary>
        public T GetAdditionalData<T>() where T : class
        {
            return Data.AdditionalData as T;
        }

        public void SetAdditionalData(object additionalData)
        {
            Data.AdditionalData = additionalData;
        }
    }
}
