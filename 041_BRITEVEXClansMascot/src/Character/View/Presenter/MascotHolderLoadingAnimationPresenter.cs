using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using SF.Common.View;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ClansMascot.Character.View.Presenter
{
    /// <summary>
    /// This presenter encapsulates loading animation logic.
    /// Responsible for creating animation, and adding/removing it to the Holder's intermediateHolder.
    /// </summary>
    internal class MascotHolderLoadingAnimationPresenter : PresenterBase, IMascotLoadingAnimationPresenter
    {
        private readonly IUIFactory _uiFactory;
        private readonly ContainerNode _holder;
        private AbstractNode _loadingAnimation;

        private ContainerNode _intermediateHolder;

        public MascotHolderLoadingAnimationPresenter(MascotLoadingAnimationParameters parameters, IUIFactory uiFactory)
        {
            _holder = parameters.Holder;
            _uiFactory = uiFactory;
        }

        protected override async Task OnInitialize()
        {
            _loadingAnimation = await _uiFactory.CreateAndInitializeAsync<RegularLoadingIndicator>(DisposeToken);
            if (Completed || _holder == null)
            {
                // The indicator may have been created even though it will not be used, so it is
                // disposed here to avoid a leak.
                _loadingAnimation.DisposeIfNotNull();
                // With no holder the presenter completes at once, which leaves the intermediate
                // holder null and makes Show fall back.
                Complete();
                return;
            }

            // A separate intermediate holder keeps the indicator and the intro letter together, so
            // one detach removes both.
            _intermediateHolder = new ContainerNode(_holder.Game, 0) {Id = "CharacterIntermediateHolder"};
            _holder.AddChild(_intermediateHolder);
        }

        /// <summary>
        /// Responsible for show animation on the intermediateHolder.
        /// </summary>
        /// <returns>Returns Mascot intermediate holder, MascotIntroLetterPresenter should be added into this holder.</returns>
        public ContainerNode Show()
        {
            if (_holder == null || _intermediateHolder == null)
            {
                //if animation screen did not initialized we can't show any loading animation
                //but we have to use the holder for init mascotCharacter intro_letter
                return _holder;
            }
            
            // Repeated calls return the same holder without adding the indicator a second time.
            if (_intermediateHolder.Children.Any(children => children == _loadingAnimation))
            {
                return _intermediateHolder;
            }

            // The indicator is centered using the holder's bounding rect as it is at this moment.
            _loadingAnimation.TransformModel.Position = new Vector2D(
                _holder.BoundingRect.Width / 2,
                _holder.BoundingRect.Height / 2);
            _intermediateHolder.AddChild(_loadingAnimation);

            return _intermediateHolder;
        }

        public void Hide()
        {
            if (_intermediateHolder != null && _loadingAnimation != null && _intermediateHolder.Children.Any(children => children == _loadingAnimation))
            {
                _intermediateHolder.RemoveChild(_loadingAnimation);
            }
        }

        protected override void OnDispose()
        {
            Hide();
            if (_intermediateHolder != null)
            {
                // Detached before disposal so the holder keeps no reference to a disposed node.
                _intermediateHolder.DetachFromParent();
                _intermediateHolder.Dispose();
            }

            _loadingAnimation.DisposeIfNotNull();
        }
    }
}
