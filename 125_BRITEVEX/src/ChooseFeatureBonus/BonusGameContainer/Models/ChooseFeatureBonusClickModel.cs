/*
 * Carries the picked item index and the feature type together with the free-spins or respin
 * reward. As built by ChooseFeatureBonusDataBuilder, the reward of the other type is null.
 */
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.ChooseFeatureBonus.BonusGameContainer.Models
{
    public class ChooseFeatureBonusClickModel : MiniGameClickModel
    {
        public readonly BonusFreeSpinsRewardDataDto FreeSpinsRewardDataDto;
        public readonly BonusRespinsRewardDataDto RespinRewardDto;
        public readonly int SelectedItemIndex;
        /// <summary>
        /// "FREE_SPINS", "RESPIN" or empty, as set by the data builder; the action builder branches
        /// on it.
        /// </summary>
        public readonly string FeatureType;

        public ChooseFeatureBonusClickModel(MiniGameClickState state,
            string featureType,
            BonusFreeSpinsRewardDataDto freeSpinsRewardDataDto,
            BonusRespinsRewardDataDto respinRewardDto,
            int selectedItemIndex) :
            base(state)
        {
            FreeSpinsRewardDataDto = freeSpinsRewardDataDto;
            RespinRewardDto = respinRewardDto;
            FeatureType = featureType;
            SelectedItemIndex = selectedItemIndex;
        }
    }
}
