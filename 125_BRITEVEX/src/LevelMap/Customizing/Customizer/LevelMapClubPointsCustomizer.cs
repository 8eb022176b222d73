/*
 * Club points customizer: all three surfaces use the "clubPoints" state, and the new-feature
 * content also shows the amount from the club points sku data of the first reward. If that sku
 * data is missing or of another type, an InvalidDataException is thrown.
 */
using System.IO;
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.NewFeature.Contract;

namespace BRITEVEX.LevelMap.Customizing.Customizer
{
    public class LevelMapClubPointsCustomizer : LevelMapMilestoneCustomizerBase
    {
        /// <summary>
        /// Child path from the popup root to the amount text field.
        /// </summary>
        private static readonly string[] ClubPointsAmountTextFieldPath = {"rewardsContainer", "amountClubPoints"};

        protected override string WidgetIconStateName { get; } = "clubPoints";
        protected override string RoadItemIconStateName { get; } = "clubPoints";
        protected override string NewFeatureContentStateName { get; } = "clubPoints";

        public override void CustomizeNewFeatureContent(ILevelMapNewFeatureRewardCustomizable newFeaturePopup, 
            LevelMapLevelMilestoneWithRewardModel model)
        {
            base.CustomizeNewFeatureContent(newFeaturePopup, model);

            // Null rewards, an empty list, a null first reward, or sku data of another type all
            // give null here and lead to the throw below.
            var clubPointsData = model.Rewards?.FirstOrDefault()?.SkuDataModel as LevelMapClubPointsSkuDataModel;
            if (clubPointsData == null)
            {
                throw new InvalidDataException(
                    $"Milestone with reward type \"{LevelMapRewardType.ClubPoints}\" DOESN'T CONTAIN valid sku data.");
            }

            // Runs after the base call has already switched the content state, so the amount is
            // written into the club points content.
            var clubPointsAmountText = clubPointsData.Amount.ToCommaSeparatedString();
            newFeaturePopup.SetText(ClubPointsAmountTextFieldPath, clubPointsAmountText);
        }
    }
}
