/*
 * Percentage badge showing a set's extra benefit. UpdateData hides the badge when the benefit
 * percent is zero or less or the set is finished, and writes the percent into its text either way.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.TextResources;

namespace BRITEVEX.SlotoCards.Set.UI
{
    [SceneResource("SlotoCards/Set/sceneBenefitPercentBadge.object", ScreenConstructor.V3)]
    public class SlotoCardsSetExtraBadge : UIControlV3
    {
        public BitmapTextNode _percentTxt;

        public SlotoCardsSetExtraBadge(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public void UpdateData(SetModel setModel)
        {
            var available = setModel.SetBenefitPercent > 0;
            Hidden = !available || setModel.IsFinished;
            // The text is written even while the badge is hidden, so it is current when the badge
            // shows again.
            _percentTxt.TextLineRenderer.Text = string.Format(
                AppResources.SlotoCards_SetBenefitBadgeTxt,
                setModel.SetBenefitPercent);
        }

        protected override void InitializeComponents()
        {
            _percentTxt = _sceneObject.FindById<BitmapTextNode>("PercentTxt");
            base.InitializeComponents();
        }
    }
}
