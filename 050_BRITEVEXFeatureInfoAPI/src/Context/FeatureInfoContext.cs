/*
 * Carries what a feature info view needs: a view context, an identifier, optional asset tags and a
 * showing behavior. The setters are private, so the constructor fixes every value, and callers
 * read them through IFeatureInfoContext.
 */
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.FeatureInfo.API;


namespace BRITEVEX.FeatureInfo.API.Context
{
    public class FeatureInfoContext : IFeatureInfoContext
    {
        public IViewContext ViewContext
        {
            get;
            private set;
        }

        public string FeatureInfoId
        {
            get;
            private set;
        }

        public string StaticAssetsTag
        {
            get;
            private set;
        }

        public string DynamicAssetTag
        {
            get;
            private set;
        }

        public IShowingBehavior<AbstractNode> ShowingBehavior
        {
            get;
            private set;
        }

        public FeatureInfoContext(IViewContext viewContext, string tutorialId, GenericShowingBehavior<AbstractNode> showingBehavior = null, string dynamicAssetTag = null, string staticAssetsTag = null)
        {
            // A missing showing behavior is replaced by the empty one, so ShowingBehavior is never
            // null. The omitted tags stay null.
            ShowingBehavior = showingBehavior ?? ShowingBehaviors<AbstractNode>.EmptyShowingBehavior();
            ViewContext = viewContext;
            FeatureInfoId = tutorialId;
            DynamicAssetTag = dynamicAssetTag;
            StaticAssetsTag = staticAssetsTag;
        }
    }
}
