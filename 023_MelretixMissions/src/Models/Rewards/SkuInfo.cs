namespace Melretix.Missions.Models.Rewards
{
    /// <summary>
    /// One SKU entry: an integer id, a double result and untyped data.
    /// </summary>
    public class SkuInfo
    {
        public int SkuId { get; set; }

        public double Result { get; set; }

        public object SkuData { get; set; }
    }
}
