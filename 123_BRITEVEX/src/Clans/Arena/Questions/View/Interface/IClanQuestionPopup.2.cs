using Monosyne;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Questions.View.Interface
{
    /// <summary>
    /// Help question popup that hosts a scrolling table of question items.
    /// </summary>
    public interface IClanQuestionPopup : IPresenterView
    {
        /// <summary>
        /// Size available for the scroll table, read before the table is built and added.
        /// </summary>
        Size ScrollContainerSize { get; }
        void AddScroll(TableNode table);
    }
}
