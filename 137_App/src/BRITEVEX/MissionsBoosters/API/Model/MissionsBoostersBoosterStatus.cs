namespace BRITEVEX.MissionsBoosters.API.Model
{
    /// <summary>A mission booster's state, as the mission boosters service names it.</summary>
    public enum MissionsBoostersBoosterStatus
    {
        NotAvailable,
        Available,
        /// <summary>As Available: a booster offered for purchase (125/Saga's boosters controller asks for Available, its
        /// booster button shows AvailableForPurchase's price).</summary>
        AvailableForPurchase = Available,
        Active
    }
}
