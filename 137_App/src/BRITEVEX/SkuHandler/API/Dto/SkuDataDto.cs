namespace BRITEVEX.SkuHandler.API.Dto
{
    /// <summary>
    /// A SKU item's data as the server sends it; which fields are set depends on the SKU id
    /// (see ISkuDataBuilder).
    /// </summary>
    public class SkuDataDto
    {
        public string subSkuId;
        public double amount;
        public double pickAmount;
        public double coinsAmount;
        public string packageId;
        public long duration;
        public long machine;
        public string machineId;
        public SkuDataGameDto game;
        public long stars;
        public string jackpotId;
        public string boardId;
        public string gameType;
        public string gameUid;
        public long heroId;
        public string pollId;
    }
}
