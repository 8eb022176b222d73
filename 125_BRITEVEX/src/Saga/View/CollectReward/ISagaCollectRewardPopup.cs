/*
 * Popup contract for collecting rewards. It exposes reward containers and named show and hide
 * states for one, two or three rewards. It applies an item holder state by name and raises events
 * when the popup opens and when it starts closing.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Saga.View.CollectReward
{
    public interface ISagaCollectRewardPopup : IPresenterView
    {
        event Action StartClosing;

        event Action Opened;

        ContainerNode[] RewardContainers { get; }

        string SingleRewardShowState { get; }

        string TwoRewardsShowState { get; }

        string ThreeRewardsShowState { get; }

        string SingleRewardHideState { get; }

        string TwoRewardsHideState { get; }

        string ThreeRewardsHideState { get; }

        /// <summary>
        /// Takes a state name, such as one of the state string properties above, and applies it
        /// without waiting.
        /// </summary>
        void SetItemHolderState(string stateName);

        /// <summary>
        /// Awaitable version of SetItemHolderState, for callers that must not go on until the state
        /// change finishes.
        /// </summary>
        Task SetItemHolderStateAsync(string stateName);

        void ClosePopup();
    }
}
