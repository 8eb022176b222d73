/*
 * Wraps the result of a coin-grab feature so it can be handed on with extra values.
 * CoinsGrabExtendedFeatureDto builds a new base object from the values of an existing
 * CoinsGrabFeatureDto and adds the combination win value. It also implements IShowPopupEventInfo,
 * so it can be passed where popup info is expected. The stacked subclass adds a retrigger flag,
 * delayed repeat win, prize pool, accumulated win and a sticky icon animation action, and exposes
 * them through getters.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ShowSpecialFeatureComponent;

namespace BRITEVEX.Machines.Games.Game478.Slot.CoinsGrab
{
    public class CoinsGrabExtendedFeatureDto : CoinsGrabFeatureDto, IShowPopupEventInfo
    {
        public readonly double CombinationWonValue;

        /// <summary>
        /// The base values are read from dto before the body runs, so dto must not be null; the
        /// passed dto itself is left unchanged.
        /// </summary>
        public CoinsGrabExtendedFeatureDto(
            CoinsGrabFeatureDto dto,
            double combinationWonValue) : base(
            dto.WinAmount,
            dto.AnimationIcons,
            dto.PositionWins,
            dto.GrandJackpotWinAmount,
            dto.IsRespinFeatureFinish,
            dto.IsCashLink,
            dto.DelayedJackpotWinAmount,
            dto.BlastWinAmount)
        {
            CombinationWonValue = combinationWonValue;
        }
    }

    public class CoinsGrabStackedExtendedFeatureDto : CoinsGrabExtendedFeatureDto, IFeatureModelDto
    {
        private readonly bool _isCoingrabFeatureRetriggered;
        private readonly double _delayedRepeatWin;
        private readonly double _prizePoolValue;
        public readonly double AccumulatedWinAmount;
        public readonly double CoinValue;
        /// <summary>
        /// It is assigned only in the constructor, and the getter returns the same action instance
        /// that was passed in.
        /// </summary>
        private AbstractIntervalAction _stickyReplaceIconAnimations;

        public CoinsGrabStackedExtendedFeatureDto(
            CoinsGrabFeatureDto dto,
            double combinationWonValue,
            AbstractIntervalAction stickyReplaceIconAnimations,
            bool isCoingrabFeatureRetriggered = false,
            double delayedRepeatWin = 0,
            double prizePool = 0,
            double accumulatedWinAmount = 0) : base(dto, combinationWonValue)
        {
            _isCoingrabFeatureRetriggered = isCoingrabFeatureRetriggered;
            _delayedRepeatWin = delayedRepeatWin;
            _prizePoolValue = prizePool;
            AccumulatedWinAmount = accumulatedWinAmount;
            // CoinValue is the same number as CombinationWonValue, so GetCoinValue and the
            // inherited field always agree.
            CoinValue = combinationWonValue;
            _stickyReplaceIconAnimations = stickyReplaceIconAnimations;
        }

        public bool IsCoingrabRetriggered()
        {
            return _isCoingrabFeatureRetriggered;
        }

        public AbstractIntervalAction GetStickyReplaceIconAnimations()
        {
            return _stickyReplaceIconAnimations;
        }

        public double GetDelayedRepeatWin()
        {
            return _delayedRepeatWin;
        }

        public double GetCoinValue()
        {
            return CoinValue;
        }

        public double GetAccumulatedWinAmount()
        {
            return AccumulatedWinAmount;
        }

        public double GetPrizePool()
        {
            return _prizePoolValue;
        }
    }
}
