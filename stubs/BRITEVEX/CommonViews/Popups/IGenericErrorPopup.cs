// Stand-in for the framework's generic error popup contract (BRITEVEX.CommonViews.Popups.IGenericErrorPopup): a popup
// that tells the player something could not be done, set up by one of its presets before it is shown.
using BRITEVEX.Common;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups
{
    public interface IGenericErrorPopup : IContentViewWithResult<GenericPopupResult, AbstractNode>
    {
        GenericErrorPopup EditProfileError();

        GenericErrorPopup SavingProfileError();

        GenericErrorPopup SlotoCardsMaintenance();

        GenericErrorPopup WithText(SF.Common.Utils.PopupTextDescriptor text);
    }
}
