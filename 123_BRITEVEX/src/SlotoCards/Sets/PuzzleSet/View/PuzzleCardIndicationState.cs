/*
 * None is 0 and the default; Top and Bottom follow as 1 and 2.
 */
using ContentSystem.Scenes;
using Monosyne.MVC;
using SF.Common.ModelView;
using SF.Common.UI;
using SF.Common.UI.ModelView;

namespace BRITEVEX.SlotoCards.Sets.PuzzleSet.View
{
    public enum PuzzleCardIndicationState
    {
        None,
        Top,
        Bottom,
    }
}
