/*
 * Outcome of a mascot flow; Unknown is zero and therefore the default value.
 */
namespace BRITEVEX.ClansMascot.Character.Data
{
    public enum MascotFlowResult
    {
        Unknown,
        Completed,
        CompletedWithError,
    }
}
