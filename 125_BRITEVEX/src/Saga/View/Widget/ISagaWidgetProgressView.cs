/*
 * Widget progress view. It sets the star progress text and a current value against a target value,
 * exposes a frame pulse and the visible progress, and changes the points icon from a stream.
 */
using System.IO;
using Monosyne;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Widget
{
    public interface ISagaWidgetProgressView : IPresenterView
    {
        IFramePulse FramePulse { get; }

        void SetStarsProgressText(string text);

        void SetStarsProgressAmount(float currentValue, float targetValue);

        float CurrentVisibleProgress { get; }

        void CustomizePoints(Stream icon);
    }
}
