/*
 * Places an appearing-item animation view into a holder node given through Parameters, and lets
 * the owner start its animation. On initialize the view gets a fixed draw order and is added as a
 * child of the holder. StartAppearingAnimation hands back the view's own task, so the caller can
 * await the animation's end.
 */
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Scene.V3;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansMascot.Character.View.Presenter
{
    public class ClansMascotAppearingItemPresenter : PresenterBase
    {
        /// <summary>
        /// Applied to the view's root node before it is added, so the animation draws with this
        /// order among its new siblings.
        /// </summary>
        private const int AnimationDrawOrder = 100;

        private readonly IClansMascotAppearingItemView _appearingItemView;
        private readonly ContainerNode _animHolder;

        public ClansMascotAppearingItemPresenter(IClansMascotAppearingItemView appearingItemView, Parameters parameters)
        {
            _appearingItemView = appearingItemView;
            _animHolder = parameters.AnimHolder;
        }

        protected override Task OnInitialize()
        {
            _appearingItemView.GetView.DrawOrder = AnimationDrawOrder;
            // AnimHolder must be non-null by initialize time. It is read only once, in the
            // constructor.
            _animHolder.AddChild(_appearingItemView.GetView);

            return Task.CompletedTask;
        }

        public Task StartAppearingAnimation()
        {
            // No state is kept here. Awaiting the result waits for whatever completion the view's
            // animation task reports.
            return _appearingItemView.StartAppearingAnimation();
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Carries the holder node into the presenter, which keeps only the node and discards the
        /// wrapper.
        /// </summary>
        public class Parameters
        {
            public Parameters(ContainerNode animHolder)
            {
                AnimHolder = animHolder;
            }

            public ContainerNode AnimHolder { get; }
        }
    }
}
