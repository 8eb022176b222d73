/*
 * Recompletion offer view: raises recomplete, later and info click events and shows a prize text.
 * Each of four images (intro content, intro title, content and title) has a URL setter paired with
 * a default fallback.
 */
using System;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.View
{
    public interface IAlbumRecompletionView : IContentViewWithResult<Monosyne.Unit, AbstractNode>, ICancellable
    {
        [UsedImplicitly]
        event Action RecompleteClicked;

        [UsedImplicitly]
        event Action LaterClicked;

        [UsedImplicitly]
        event Action InfoClicked;

        /// <summary>
        /// The prize is marked CanBeNull, so implementations must accept null.
        /// </summary>
        void SetTotalPrizeTxt([CanBeNull] string prize);

        void SetIntroContentUrl(string contentUrl);

        void SetDefaultIntroContent();

        void SetIntroTitleUrl(string titleUrl);

        void SetDefaultIntroTitle();

        void SetContentUrl(string contentUrl);

        void SetDefaultContent();

        void SetTitleUrl(string titleUrl);

        void SetDefaultTitle();
    }
}
