/*
 * Reward item view that extends ISkuOwner, exposes its container, takes an integer X position and
 * can be shown.
 */
using Monosyne.Scene.V3;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.Saga.View.CollectReward
{
    public interface ISagaRewardItemView : ISkuOwner
    {
        ContainerNode View { get; }

        void SetPositionX(int positionX);

        void Show();
    }
}
