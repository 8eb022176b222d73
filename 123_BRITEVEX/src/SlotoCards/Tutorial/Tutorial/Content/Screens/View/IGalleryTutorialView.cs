/*
 * Cancellable content view with a Monosyne.Unit result. It raises next, previous and story events,
 * takes a Stream through UpdateStream, and enables next and previous separately.
 */
using System;
using System.IO;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.SlotoCards.Tutorial.Tutorial.Content.Screens.View
{
    public interface IGalleryTutorialView : IContentViewWithResult<Monosyne.Unit, AbstractNode>, ICancellable
    {
        event Action OnNext;
        event Action OnPrevious;
        event Action OnStoryClicked;

        void UpdateStream(Stream stream);

        void SetNextEnabled(bool enabled);
        void SetPrevEnabled(bool enabled);
    }
}
