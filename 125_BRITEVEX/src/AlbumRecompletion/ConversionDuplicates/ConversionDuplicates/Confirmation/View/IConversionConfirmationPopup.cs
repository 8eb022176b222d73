/*
 * Confirmation popup view with result and cancellation support; it reports the user's choice
 * through separate Confirmed and Declined events.
 */
using System;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Confirmation.View
{
    public interface IConversionConfirmationPopup : IContentViewWithResult<Monosyne.Unit, AbstractNode>, ICancellable
    {
        [UsedImplicitly]
        event Action Confirmed;

        [UsedImplicitly]
        event Action Declined;
    }
}
