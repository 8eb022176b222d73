namespace BRITEVEX.Cashback.Model.Dto
{
    /// <summary>
    /// One cashback's status as the cashback server gives it (in the status answer and in its status pushes): its kind
    /// (a CashbackType name; for a regular cashback also a RegularCashbackTypes name), whether it is available, its
    /// times, the machines it is for (none: all), its capacities and balance, its bundle and the cashbacks left.
    /// </summary>
    public class CashbackStatusItemDto
    {
        public string type;
        public string regularType;
        public bool available;
        public long duration;
        public string message;
        public long expireIn;
        public int[] machines;
        public double totalCapacity;
        public double capacitiesTillNow;
        public double balance;
        public string bundleId;
        public int remainingCashbacks;
        public int cardsCount;
    }
}
