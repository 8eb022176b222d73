/*
 * Contract for anything exposing a placeholder container for the layout rewards component.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.ElevatorMiniGame.Game.Rewards.View
{
    internal interface ILayoutRewardsComponentHolder
    {
        ContainerNode Placeholder { get; }
    }
}
