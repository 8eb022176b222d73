/*
 * Lets a bingo widget register itself with, and unregister itself from, a widget registrator.
 */
using BRITEVEX.Widgets.API;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.Presenter
{
    public interface IBingoWidget
    {
        void Register(IWidgetRegistrator registrator);
        void Unregister(IWidgetRegistrator registrator);
    }
}
