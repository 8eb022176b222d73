/*
 * Builds an art data message from the current spin response, the previous spin response and an
 * existing message; OnInitialize takes the start-game response.
 */
using ArtEngine.Core.ArtEngine.Contract;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract
{
    public interface IArtBuilder 
    {
        IDataMessage Build(SpinResponseEx response, SpinResponseEx prevResponse, IDataMessage resp);
        void OnInitialize(StartGameResponseEx startGameResponse);
    }
}
