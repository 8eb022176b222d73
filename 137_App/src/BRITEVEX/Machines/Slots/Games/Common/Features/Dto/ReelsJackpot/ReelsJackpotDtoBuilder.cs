// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot.ReelsJackpotDtoBuilder,
// builds the reels jackpot model: one info a jackpot id (in the given order) by the info factory, then the model by the DTO
// factory; a factory or calculator not set is the default one.
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.DtoBuilder;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot
{
    /// <summary>
    /// Gathers one spin's inputs at construction and lets a caller swap in its own calculator or
    /// factories before Build. Any of the three left unset falls back to its default class.
    /// </summary>
    public class ReelsJackpotDtoBuilder
    {
        private readonly IStartGameConfig _startGameConfig;
        private readonly SpinResponseEx _currentResponse;
        private readonly SpinResponseEx _previousResponse;
        private readonly BetManager _betManager;
        private readonly int[] _allJackpotIds;
        /// <summary>
        /// The calculator and the two factories stay null until their setters run. Build reads them
        /// on each call, so a setter takes effect only if it runs before Build.
        /// </summary>
        private IReelsJackpotPrizePoolCalculator _prizePoolCalculator;
        private IReelsJackpotModelDtoFactory _dtoFactory;
        private IReelsJackpotModelInfoFactory _infoFactory;

        public ReelsJackpotDtoBuilder(IStartGameConfig startGameConfig, SpinResponseEx currentResponse, SpinResponseEx previousResponse, BetManager betManager, int[] allJackpotIds)
        {
            _startGameConfig = startGameConfig;
            _currentResponse = currentResponse;
            _previousResponse = previousResponse;
            _betManager = betManager;
            // A null id array becomes empty. Build then returns a model with no jackpot infos
            // instead of failing inside Select.
            _allJackpotIds = allJackpotIds ?? new int[0];
        }

        public void SetPrizePoolCalculator(IReelsJackpotPrizePoolCalculator prizePoolCalculator) => _prizePoolCalculator = prizePoolCalculator;

        public void SetDtoFactory(IReelsJackpotModelDtoFactory dtoFactory) => _dtoFactory = dtoFactory;

        public void SetInfoFactory(IReelsJackpotModelInfoFactory infoFactory) => _infoFactory = infoFactory;

        public ReelsJackpotModelDto Build()
        {
            // One calculator instance goes to every info and to the DTO factory, so all of them
            // compute prize pools by the same rule.
            var calculator = _prizePoolCalculator ?? new ReelsJackpotPrizePoolCalculator();
            var infoFactory = _infoFactory ?? new ReelsJackpotModelInfoFactory();
            var dtoFactory = _dtoFactory ?? new ReelsJackpotModelDtoFactory();
            // Makes one info per id, in the array's order. A repeated id gives a repeated info.
            // ToList calls the info factory for every id before the DTO factory receives the list.
            var infos = _allJackpotIds
                .Select(id => infoFactory.CreateJackpotModelInfo(id, _startGameConfig, _currentResponse, _previousResponse, _betManager, calculator))
                .ToList();
            // The DTO factory gets the finished infos along with the same config, bet manager,
            // both responses and calculator that the infos were built from.
            return dtoFactory.CreateReelsJackpotModelDto(infos, _startGameConfig, _betManager, _currentResponse, _previousResponse, calculator);
        }
    }
}
