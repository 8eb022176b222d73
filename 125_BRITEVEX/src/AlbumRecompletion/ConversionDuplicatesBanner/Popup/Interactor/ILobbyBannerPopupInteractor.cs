/*
 * Supplies the banner popup's background URL and an expiration time as a float; both are read-only
 * and marked UsedImplicitly.
 */
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Popup.Interactor
{
    internal interface ILobbyBannerPopupInteractor
    {
        [UsedImplicitly]
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Bg")]
        string BgUrl { get; }
        
        [UsedImplicitly]
        float ExpirationTime { get; }
    }
}
