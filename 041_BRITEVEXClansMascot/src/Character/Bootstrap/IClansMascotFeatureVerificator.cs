/*
 * Contract exposing a single flag for whether the mascot feature is enabled.
 */
namespace BRITEVEX.ClansMascot.Character.Bootstrap
{
    internal interface IClansMascotFeatureVerificator
    {
        bool IsFeatureEnable { get; }
    }
}
