/*
 * Disposable rewards layout component contract: takes an array of reward view models through
 * SetData and exposes its AbstractNode.
 */
using Monosyne.Scene.V3;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.Model;
using System;

namespace BRITEVEX.ElevatorMiniGame.Game.Rewards.Component
{
    public interface IElevatorRewardsLayoutComponent : IDisposable
    {
        AbstractNode Node { get; }

        void SetData(ElevatorRewardViewModel[] rewards);
    }
}
