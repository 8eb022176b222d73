/*
 * Hosts story popups in one PopupV3 container and holds back showing them until the container has
 * opened. AddContent always attaches the popup's view. It calls Show at once if Opened has already
 * fired, and otherwise stores the popup for ShowAddedContent, which runs on Opened. Every Show
 * receives the token of a source that is cancelled on dispose.
 */
using System.Threading;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.Stories.Views.Common
{
    public class StoryPopupContainer : PopupV3<Unit>
    {
        private bool _isOpened;
        private IStoriesPopup _addedContent;
        private readonly CancellationTokenSource _disposeSource;
        
        public StoryPopupContainer(Game game) : base(new ContainerNode(game), null)
        {
            _disposeSource = new CancellationTokenSource();
            Opened += ShowAddedContent;
        }

        public void AddContent(IStoriesPopup popup)
        {
            AddChild(popup.ViewContainer);

            if (_isOpened)
            {
                popup.Show(_disposeSource.Token);
            }
            else
            {
                // The slot holds one popup, so a later call before Opened replaces it.
                _addedContent = popup;
            }
        }

        private void ShowAddedContent()
        {
            _isOpened = true;
            _addedContent?.Show(_disposeSource.Token);
            _addedContent = null;
        }

        public void RemoveContent(IStoriesPopup popup, ComponentRemoveMode removeMode)
        {
            RemoveChild(popup.ViewContainer, removeMode);
        }

        /// <summary>
        /// The empty body means a back-button press does nothing for this popup.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        protected override void Dispose(bool disposing)
        {
            _disposeSource.Cancel();
            _disposeSource.Dispose();
            
            Opened -= ShowAddedContent;
            base.Dispose(disposing);
        }
    }
}
