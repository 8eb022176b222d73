/*
 * Paged tutorial view that returns a scene node as its result and can be cancelled. It raises
 * next, previous and story-click events, shows whatever image stream it is given, and turns the
 * next and previous buttons on or off.
 */
using System;
using System.IO;
using SF.Common.Navigation;
using SF.Common.UI;
using Monosyne.Scene.V3;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.View
{
    public interface IGalleryTutorialView : IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
        event Action OnNext;

        event Action OnPrevious;

        event Action OnStoryClicked;

        void UpdateStream(Stream stream);

        void SetNextEnabled(bool enabled);

        void SetPrevEnabled(bool enabled);
    }
}
