/*
 * Marks a chase milestone as free or paid.
 */
namespace BRITEVEX.XHunt.Common.Model
{
    public enum XHuntChaseMilestoneType
    {
        Free,
        Paid
    }
}
