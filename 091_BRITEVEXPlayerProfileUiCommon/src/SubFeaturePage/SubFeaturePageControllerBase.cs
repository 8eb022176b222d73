/*
 * Abstract base for profile sub-feature page controllers. It gives empty bodies to the
 * UIControllerBase lifecycle hooks, so subclasses need not override them. Subclasses must
 * implement three content operations on the page's placeholder container; initialization also
 * receives the page data and reports success asynchronously.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Navigation;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.PlayerProfile.UiCommon.SubFeaturePage
{
    public abstract class SubFeaturePageControllerBase : UIControllerBase
    {
        /// <summary>
        /// Null until SetNavigation is called, so subclasses must not use it before then.
        /// </summary>
        protected IPlayerProfileNavigation Navigation;

        protected SubFeaturePageControllerBase(
            IUIFactory uiFactory, 
            IOverlayFactory overlayFactory) 
            : base(uiFactory, overlayFactory)
        {
        }

        public abstract Task<bool> TryInitializePageContent(ContainerNode contentPlaceholder, PlayerProfilePageData data);
        public abstract void AddViewToPlaceholder(ContainerNode contentPlaceholder);
        public abstract void RemovePageContent(ContainerNode contentPlaceholder);

        protected override void OnInitialize()
        {
        }
        
        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }

        public virtual void SetNavigation(IPlayerProfileNavigation navigation)
        {
            Navigation = navigation;
        }
    }
}
