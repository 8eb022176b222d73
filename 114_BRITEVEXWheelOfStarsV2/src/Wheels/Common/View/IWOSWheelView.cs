/*
 * Declares the main wheel view: it yields a Unit result over an AbstractNode, is cancellable, also
 * implements IWOSBackgroundSoundOwnerView, raises SpinClick, and has setters for the skin, for
 * disabling buttons and for close-button visibility.
 */
namespace BRITEVEX.WheelOfStarsV2.Wheels.Common.View
{
    using System;
    using Monosyne;
    using Monosyne.Scene.V3;
    using SF.Common.Navigation;
    using SF.Common.UI;
    using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
    using BRITEVEX.WheelOfStarsV2.Common.View;

    public interface IWOSWheelView : IContentViewWithResult<Unit, AbstractNode>, ICancellable, IWOSBackgroundSoundOwnerView
    {
        event Action SpinClick;
        void SetSkin(OuterWheelType value);
        void SetButtonsDisabled(bool value);
        void SetCloseButtonVisible(bool active);
    }
}
