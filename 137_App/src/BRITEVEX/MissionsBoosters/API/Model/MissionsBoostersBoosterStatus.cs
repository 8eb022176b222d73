namespace BRITEVEX.MissionsBoosters.API.Model
{
    /// <summary>A mission booster's state, as the mission boosters service names it.</summary>
    public enum MissionsBoostersBoosterStatus
    {
        NotAvailable,
        Available,
        AvailableForPurchase,
        Active
    }
}
