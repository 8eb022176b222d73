/*
 * Restart popup view: raises close and go-to-album clicks, and takes title and subtitle image
 * URLs, each with its own default fallback. It shows either two album covers, previous and next,
 * or a single-cover state.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.View
{
    public interface IRestartAlbumPopupView : IContentViewWithResult<Monosyne.Unit, AbstractNode>, ICancellable
    {
        [UsedImplicitly]
        event Action CloseClicked;
    
        [UsedImplicitly]
        event Action GoToAlbumClicked;

        void SetTitleContentUrl(string contentUrl);
        
        void SetSubtitleContentUrl(string contentUrl);

        void SetDefaultTitleContent();
        
        void SetDefaultSubtitleContent();
        
        /// <summary>
        /// The CA1716 suppression names Set as the flagged identifier, and the same suppression is
        /// repeated for the next-cover setter.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Set")]
        void SetPreviousAlbumCoverUrl(string url);
    
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Set")]
        void SetNextAlbumCoverUrl(string url);
        
        void SetSingleCoverState();
    }
}
