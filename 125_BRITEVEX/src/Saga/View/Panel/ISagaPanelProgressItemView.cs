/*
 * View for a panel progress item. It sets the progress text and a float progress with a from and
 * to range, and sets the completed state directly or through an awaitable animation. It also
 * handles the not-completed state, stars, the tooltip, the green or blue progress colour, and the
 * normal and completed point images, both from streams. It exposes a frame pulse and a readable
 * CurrentVisibleProgress.
 */
using BRITEVEX.Presenters.Presenter;
using Monosyne;
using System.Threading.Tasks;
using System.IO;

namespace BRITEVEX.Saga.View.Panel
{
    public interface ISagaPanelProgressItemView : IPresenterView
    {
        void SetProgressText(string progressText);

        /// <summary>
        /// Takes the current value together with the from and to values that bound it, all as
        /// floats.
        /// </summary>
        void SetProgress(float current, float from, float to);

        void SetCompletedState();

        Task SetCompletedStateWithAnimationAsync();

        void SetNotCompletedState();

        void SetStarsAmount(int stars);

        void HideTooltip();

        void ShowTooltip();

        void SetTooltipDescription(string text);

        IFramePulse FramePulse { get; }

        float CurrentVisibleProgress { get; }

        void SwitchProgressColorToGreen();

        void SwitchProgressColorToBlue();

        void CustomizePoints(Stream image);

        void CustomizePointsCompleted(Stream image);
    }
}
