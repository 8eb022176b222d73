/*
 * Result of a claim request, carrying only whether it came back active; Empty is the inactive
 * result.
 */
namespace BRITEVEX.MyDailyTreat.Model
{
    public class MyDailyTreatClaimModel
    {
        public static readonly MyDailyTreatClaimModel Empty = new MyDailyTreatClaimModel(false);

        public readonly bool Active;

        public MyDailyTreatClaimModel(bool active)
        {
            Active = active;
        }
    }
}
