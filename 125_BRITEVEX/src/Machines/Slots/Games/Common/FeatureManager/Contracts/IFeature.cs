/*
 * One feature with an identifier and a status. It takes spin responses through OnSpinResponse,
 * runs through Run with an optional action name that defaults to null, and TrySkip attempts a
 * skip.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;

namespace BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts
{
    public interface IFeature
    {
        FeatureIdentifier Identifier { get; }
        FeatureStatus Status { get; }

        void OnSpinResponse(SpinResponseEx spinResponse);
        void Run(string actionName = null);
        void TrySkip();
    }
}
