// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Linq;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Model.ModelBuilders
{
    /// <summary>
    /// Turns the server's configuration into a machine model by passing each reel entry to the reel
    /// builder, keeping their order.
    /// </summary>
    public class MachineModelBuilder : IMachineModelBuilder
    {
        private readonly IReelModelBuilder _reelModelBuilder;

        public MachineModelBuilder(IReelModelBuilder reelModelBuilder)
        {
            _reelModelBuilder = reelModelBuilder;
        }

        /// <summary>
        /// A null configuration or a null reels array gives a machine with no reels, and a null
        /// configuration gives a multi-spin limit of 0. Since order is kept, reel index i is the
        /// i-th entry of the array.
        /// </summary>
        public MachineModel Build(ConfigurationDto dto) =>
            new MachineModel((dto?.reels ?? new ReelStateDto[0]).Select(_reelModelBuilder.Build).ToList(), dto?.multiSpinLimit ?? 0);
    }
}
