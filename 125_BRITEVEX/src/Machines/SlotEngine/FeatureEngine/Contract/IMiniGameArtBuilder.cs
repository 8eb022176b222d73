/*
 * Adds a Build overload that turns a minigame click response into an art data message.
 */
using ArtEngine.Core.ArtEngine.Contract;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract
{
    public interface IMiniGameArtBuilder : IArtBuilder
    {
        IDataMessage Build(SpinMiniGameWinResponse miniGameClickResponse);
    }
}
