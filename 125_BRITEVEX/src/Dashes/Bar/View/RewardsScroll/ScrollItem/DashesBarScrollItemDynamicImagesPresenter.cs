/*
 * Fills the free and premium reward icon slots of a bar scroll item for one milestone. For each
 * reward it removes the view's current dynamic icon, then asks the provider for an image node
 * keyed by reward type, milestone index and bundle id, and passes any node found to the view.
 */
using SF.Common.UI.Controls.V3;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.RewardsScroll.ScrollItem
{
    public class DashesBarScrollItemDynamicImagesPresenter : PresenterBase<IDashesBarScrollItemDynamicImages>
    {
        private readonly IDashesBarScrollItemImagesProvider _imageStreamsProvider;

        public DashesBarScrollItemDynamicImagesPresenter(PresenterParameters parameters, IDashesBarScrollItemImagesProvider imageStreamsProvider) : base(parameters)
        {
            _imageStreamsProvider = imageStreamsProvider;
        }

        public void SetData(DashPointsMilestoneModel model)
        {
            CustomizeImage(model.MilestoneIndex, model.FreeReward, View.RemoveRegularDynamicIcon, View.AddRegularIcon);
            CustomizeImage(model.MilestoneIndex, model.PremiumReward, View.RemovePremiumDynamicIcon, View.AddPremiumIcon);
        }

        private void CustomizeImage(int milestoneIndex, DashPointsRewardModel reward, System.Action removeNode, System.Action<ImageStreamNode> setDynamicNode)
        {
            // Removal comes before the lookup, so a miss leaves the slot empty instead of keeping
            // a previously set icon.
            removeNode();

            if (_imageStreamsProvider.TryGetImageNode(reward.Type, milestoneIndex, reward.BundleId,
                out var node))
            {
                setDynamicNode(node);
            }
        }
    }
}
