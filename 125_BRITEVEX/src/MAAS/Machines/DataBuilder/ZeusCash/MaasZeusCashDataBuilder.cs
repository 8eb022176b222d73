/*
 * Writes a single flag into the shared data builder when it is constructed. The flag,
 * "hasInnerPower", records whether the segment feature FEATURE_BZ_INNERPOWER is enabled. Per-spin
 * Build calls add nothing, since they return an empty message, so the flag reflects the segment
 * state when the instance is created.
 */
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.MAAS.Machines.DataBuilder.ZeusCash
{
    public class MaasZeusCashDataBuilder : IArtBuilder
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly BRITEVEX.Machines.SlotEngine.Builders.DataBuilder _builder;
        public MaasZeusCashDataBuilder(IFeatureProvider featureProvider, BRITEVEX.Machines.SlotEngine.Builders.DataBuilder builder)
        {
            _featureProvider = featureProvider;
            _builder = builder;
            // Runs in the constructor, so both dependencies must already be usable when this
            // builder is created.
            SaveInnerPower();
        }

        public void OnInitialize(StartGameResponseEx startGameResponse)
        {
        }

        public IDataMessage Build(SpinResponseEx response, SpinResponseEx prevResponse, IDataMessage resp)
        {
            return Message.EmptyMsg;
        }

        private void SaveInnerPower()
        {
            var hasInnerPower = _featureProvider.IsSegmentIdEnabled(GameFeature.FEATURE_BZ_INNERPOWER);
            _builder.Save("hasInnerPower", hasInnerPower);
        }
    }
}
