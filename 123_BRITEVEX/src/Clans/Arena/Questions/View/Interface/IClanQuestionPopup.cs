/*
 * Contract the question presenter uses to size and insert its scroll table.
 */
using Monosyne;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Clans.Arena.Questions.View.Interface
{
    public interface IClanQuestionPopup : IPopupV3<Unit>
    {
        Size ScrollContainerSize { get; }
        
        void AddScroll(TableNode table);
    }
}
