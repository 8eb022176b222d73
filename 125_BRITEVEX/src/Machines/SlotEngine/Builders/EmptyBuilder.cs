/*
 * An IArtBuilder that contributes nothing: Build always returns Message.EmptyMsg whatever
 * responses it gets, and OnInitialize does nothing.
 */
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;

namespace BRITEVEX.Machines.SlotEngine.Builders
{
    public class EmptyBuilder : IArtBuilder
    {
        public IDataMessage Build(SpinResponseEx response, SpinResponseEx prevResponse, IDataMessage resp)
        {
            return Message.EmptyMsg;
        }

        public void OnInitialize(StartGameResponseEx startGameResponse)
        {
        }
    }
}
