/*
 * Mission progress view with separate text and float value setters.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.StoriesMissions.Presenter.ViewContract
{
    public interface IStoriesMissionProgressView : IPresenterView
    {
        void SetProgressText(string text);
        void SetProgressValue(float progress);
    }
}
