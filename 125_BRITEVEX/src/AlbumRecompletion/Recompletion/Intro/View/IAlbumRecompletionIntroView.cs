/*
 * Cancellable intro view with a result: reports more, later and info clicks as events, and takes
 * the content and title image URLs separately.
 */
using System;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Intro.View
{
    public interface IAlbumRecompletionIntroView : IContentViewWithResult<Monosyne.Unit, AbstractNode>, ICancellable
    {
        [UsedImplicitly]
        event Action MoreClicked;

        [UsedImplicitly]
        event Action LaterClicked;
         
        [UsedImplicitly]
        event Action InfoClicked;

        void SetContentUrl(string contentUrl);
        
        void SetTitleUrl(string titleUrl);
    }
}
