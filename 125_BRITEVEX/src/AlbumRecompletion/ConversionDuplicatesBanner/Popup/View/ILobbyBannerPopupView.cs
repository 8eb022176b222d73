/*
 * Banner popup view: raises ShowMeClicked and sets its background from a URL, with SetBg returning
 * a Task of Monosyne.Unit that the caller can await.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Popup.View
{
    public interface ILobbyBannerPopupView
    {
        [UsedImplicitly]
        event Action ShowMeClicked;

        [UsedImplicitly]
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "SetBg")]
        Task<Monosyne.Unit> SetBg(string bgUrl);
    }
}
