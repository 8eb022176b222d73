/*
 * On initialization, fetches the reward view models, fills the layout component with them and adds
 * its node to the holder's placeholder. On dispose, it detaches that node from whatever parent it
 * has.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.Component;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.View;
using BRITEVEX.Viper;

namespace BRITEVEX.ElevatorMiniGame.Game.Rewards.Presenter
{
    internal class ElevatorLayoutRewardsComponentPresenter : PresenterBase
    {
        private readonly ILayoutRewardsComponentHolder _layoutHolder;
        private readonly IElevatorLayoutRewardsInteractor _interactor;
        private readonly IElevatorRewardsLayoutComponent _layoutComponent;

        public ElevatorLayoutRewardsComponentPresenter(ILayoutRewardsComponentHolder layoutHolder,
            IElevatorLayoutRewardsInteractor interactor, IElevatorRewardsLayoutComponent layoutComponent)
        {
            _layoutHolder = layoutHolder;
            _interactor = interactor;
            _layoutComponent = layoutComponent;
        }

        protected override Task OnInitialize()
        {
            var rewards = _interactor.GetRewards();
            // The data is set before the node is attached, so the layout is already built when it
            // enters the scene.
            _layoutComponent.SetData(rewards);

            _layoutHolder.Placeholder.AddChild(_layoutComponent.Node);

            // The Task<Unit> result serves as the plain Task the override requires.
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            // Removes the node from its actual parent rather than from the placeholder; the null
            // checks let dispose run safely when the node is missing or not attached.
            var parent = (ContainerNode) _layoutComponent.Node?.Parent;
            parent?.RemoveChild(_layoutComponent.Node);
        }
    }
}
