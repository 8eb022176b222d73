// Stand-in for the framework's connection lost popup contract (BRITEVEX.CommonViews.Popups.IConnectionLostPopup): the
// popup shown modally when the connection is lost, with the generic error's text when asked.
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups
{
    public interface IConnectionLostPopup : IContentViewWithResult<Unit, AbstractNode>
    {
        ConnectionLostPopup SetGenericErrorText();
    }
}
