// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.ReelsJackpotDataBuilder,
// the reels jackpot feature's data: the reels jackpot model of each spin (its current and previous response), built as the
// reels jackpot components build it at start.
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.DtoBuilder;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    /// <summary>
    /// Builds the reels jackpot model for each response. The jackpot ids and three strategy objects
    /// come from construction, and the start config and bet manager come at initialization. All of
    /// them go to a fresh ReelsJackpotDtoBuilder on every call.
    /// </summary>
    public class ReelsJackpotDataBuilder : FeatureDataBuilderBase
    {
        /// <summary>
        /// The jackpot ids are passed unchanged to every dto builder this class creates.
        /// </summary>
        private readonly int[] _jackpotIds;
        private readonly IReelsJackpotPrizePoolCalculator _prizePoolCalculator;
        private readonly IReelsJackpotModelDtoFactory _dtoFactory;
        private readonly IReelsJackpotModelInfoFactory _infoFactory;
        /// <summary>
        /// Set only in OnInitialize, and passed on as they are. A model calculation that runs
        /// before Initialize hands the dto builder null for both.
        /// </summary>
        private IStartGameConfig _startGameConfig;
        private BetManager _betManager;

        public ReelsJackpotDataBuilder(int[] jackpotIds, IReelsJackpotPrizePoolCalculator prizePoolCalculator, IReelsJackpotModelDtoFactory dtoFactory, IReelsJackpotModelInfoFactory infoFactory)
        {
            _jackpotIds = jackpotIds;
            _prizePoolCalculator = prizePoolCalculator;
            _dtoFactory = dtoFactory;
            _infoFactory = infoFactory;
        }

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            _startGameConfig = featureInitializeContext.StartGameConfig;
            _betManager = featureInitializeContext.BetManager;
        }

        /// <summary>
        /// A new dto builder is made for each response from the current and previous response, so
        /// no state carries between calls. The three setters run before Build so that Build uses
        /// the pool calculator, dto factory and info factory given at construction.
        /// </summary>
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var builder = new ReelsJackpotDtoBuilder(_startGameConfig, featureContext.CurrentResponse, featureContext.PreviousResponse, _betManager, _jackpotIds);
            builder.SetPrizePoolCalculator(_prizePoolCalculator);
            builder.SetDtoFactory(_dtoFactory);
            builder.SetInfoFactory(_infoFactory);
            return builder.Build();
        }

        /// <summary>
        /// The model dto doubles as the view. The cast gives null when the model does not implement
        /// IFeatureViewDto.
        /// </summary>
        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto) => featureModelDto as IFeatureViewDto;
    }
}
