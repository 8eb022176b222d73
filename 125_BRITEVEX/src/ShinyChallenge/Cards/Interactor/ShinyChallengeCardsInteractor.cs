/*
 * Supplies the card numbers and the extra-card reward that the cards presenter needs. Card ids and
 * the new-card amount always come from the challenge state storage. The target count and the extra
 * reward depend on the skin's IsMilestonesHeaderSupported flag. When it is set, both are taken
 * from the milestones user state; otherwise they come from the challenge state.
 */
using System.Linq;
using Core.Utils;
using SF.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Storage;
using BRITEVEX.ShinyChallenge.Common.View.ShinyChallengeSkin.Skins;

namespace BRITEVEX.ShinyChallenge.Cards.Interactor
{
    internal class ShinyChallengeCardsInteractor : IShinyChallengeCardsInteractor
    {
        #region Private Fields

        private readonly IShinyChallengeStateStorage _shinyChallengeStateStorage;

        private readonly IShinyChallengeMilestonesUserStateStorage _milestonesUserStateStorage;

        private readonly IShinyChallengeSkin _skin;

        #endregion

        #region Constructor

        public ShinyChallengeCardsInteractor(
            IShinyChallengeStateStorage shinyChallengeStateStorage,
            IShinyChallengeMilestonesUserStateStorage milestonesUserStateStorage,
            IShinyChallengeSkin skin)
        {
            _shinyChallengeStateStorage = shinyChallengeStateStorage;
            _milestonesUserStateStorage = milestonesUserStateStorage;
            _skin = skin;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A missing state gives an empty array, so GetCardsCount returns 0 rather than failing.
        /// </summary>
        public int[] GetShinyChallengeCardsIds() => _shinyChallengeStateStorage.ShinyChallengeState?.CollectedCardIds ?? new int[0];
       
        public int GetCardsCount() => GetShinyChallengeCardsIds().Length;

        public int GetNewCardsCount() => _shinyChallengeStateStorage.NewCardsAmount;

        /// <summary>
        /// With the milestones header, the target card count is the milestone MaxPoints; otherwise
        /// it is the state's RequiredCardsAmount.
        /// </summary>
        public int GetShinyCollectionCardsCount() => _skin.IsMilestonesHeaderSupported
                ? GetMilestoneMaxPoints()
                : _shinyChallengeStateStorage.ShinyChallengeState.RequiredCardsAmount;

        public double GetExtraCardReward() => _skin.IsMilestonesHeaderSupported
            ? GetMilestoneOverflowReward()
            : _shinyChallengeStateStorage.ShinyChallengeState.ExtraCardReward.RewardValue;

        #endregion

        #region Private Methods

        /// <summary>
        /// Uses the first overflow reward whose SkuId is Coins; with no such reward the result is
        /// 0.
        /// </summary>
        private double GetMilestoneOverflowReward() => _milestonesUserStateStorage.MilestonesUserState.OverflowRewards
            .FirstOrDefault(model => model.SkuId == SkuId.Coins)?.Amount ?? 0;

        private int GetMilestoneMaxPoints() => _milestonesUserStateStorage.MilestonesUserState.MaxPoints;

        #endregion
    }
}
