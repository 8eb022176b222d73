// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Linq;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Model.ModelBuilders
{
    /// <summary>
    /// Combines the user, reel result and prize builders to turn one spin reply into a spin result
    /// model.
    /// </summary>
    public class SpinResultModelBuilder : ISpinResultModelBuilder
    {
        private readonly IUserModelBuilder _userModelBuilder;
        private readonly IReelResultModelBuilder _reelResultModelBuilder;
        private readonly IPrizeModelBuilder _prizeModelBuilder;

        public SpinResultModelBuilder(IUserModelBuilder userModelBuilder, IReelResultModelBuilder reelResultModelBuilder,
            IPrizeModelBuilder prizeModelBuilder)
        {
            _userModelBuilder = userModelBuilder;
            _reelResultModelBuilder = reelResultModelBuilder;
            _prizeModelBuilder = prizeModelBuilder;
        }

        /// <summary>
        /// The reply itself must not be null, as its fields are read directly, but null reels or
        /// prizes arrays become empty lists. Each reel result takes its position in the array as
        /// its reel index (the third entry becomes reel 2), which the win line builder matches
        /// against the machine's reel indexes. The user part is handed to its builder even when
        /// null.
        /// </summary>
        public SpinResultModel Build(SpinResultDto dto) =>
            new SpinResultModel(
                _userModelBuilder.Build(dto.user),
                (dto.reels ?? new ReelResultDto[0]).Select((reel, index) => _reelResultModelBuilder.Build(reel, index)).ToList(),
                (dto.prizes ?? new PrizeDto[0]).Select(_prizeModelBuilder.Build).ToList());
    }
}
