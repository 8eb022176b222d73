// Stand-in for the framework's generic popup contract (BRITEVEX.CommonViews.Popups.IGenericPopup): a popup shown
// modally that closes with the button the player presses.
using System;
using BRITEVEX.Common;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups
{
    public interface IGenericPopup : IContentViewWithResult<GenericPopupResult, AbstractNode>, IDisposable
    {
        /// <summary>One button, with the message's two lines.</summary>
        GenericPopup WithOneButton(string buttonText, string title, string message, string secondLine);
    }
}
