/*
 * Contract for a step tooltip. It exposes its bounds, four state name strings, a rewards container
 * and a ChangeState method that takes a state name. It switches between the gate, rewards, exit,
 * next island, last island and jackpot step modes. It also sets the position, the points-left text
 * and the points indication image.
 */
using System.IO;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Island.Tooltip
{
    public interface ISagaStepTooltipView : IPresenterView
    {
        Rectangle Bounds { get; }

        string BottomState { get; }

        string TopState { get; }

        string RightState { get; }

        string LeftState { get; }

        ContainerNode RewardsContainer { get; }

        void Show();

        void Hide();

        /// <summary>
        /// The gate mode is the only one that takes an argument, a flag named maximumReached.
        /// </summary>
        void AsGateTooltip(bool maximumReached);

        void AsRewardsTooltip();

        void AsExitTooltip();

        void AsNextIslandTooltip();

        void AsLastIslandTooltip();

        void AsJackpotStepTooltip();
 
        void SetPosition(float x, float y);

        void ChangeState(string state);

        /// <summary>
        /// The points left arrive as text that is already formatted, not as a number.
        /// </summary>
        void SetPointsLeft(string pointsAmount);

        void CustomizePointsIndication(Stream stream);
    }
}
