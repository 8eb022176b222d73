/*
 * Drives one album tab: the album model, shiny album info and shimmer node are set through fluent
 * With calls, then InitTab copies the album name into both labels and applies visibility through
 * RefreshState. While the model equals AlbumModel.Empty, the whole tab stays hidden. Otherwise the
 * button shows, with the active label when the tab is active and the button label when it is not.
 * Clicking an inactive tab only raises Clicked; the tab never changes its own state, and only
 * SetActive stores the flag and refreshes again.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCardsV2.API.Wos;

namespace BRITEVEX.SlotoCards.UI
{
    public class AlbumTabComponent : IDisposable
    {
        private readonly ButtonNode _buttonNode;

        private readonly BitmapTextNode _activeNameTextNode;

        private readonly BitmapTextNode _buttonNameTextNode;

        private AlbumModel _albumModel = AlbumModel.Empty;

        /// <summary>
        /// Starts with a no-op handler, so Clicked can be raised without a null check.
        /// </summary>
        public event Action<AlbumTabComponent> Clicked = a => { };

        private readonly Action _activationDelegate;

        private bool _isActive;

        private WosShinyAlbumInfo _shinyAlbumInfo;

        private ControlNode _shimmerAnimation;

        public AlbumTabComponent(ButtonNode buttonNode, BitmapTextNode activeNameTextNode, BitmapTextNode buttonNameTextNode, Action activationDelegate)
        {
            _buttonNode = buttonNode;
            _activeNameTextNode = activeNameTextNode;
            _buttonNameTextNode = buttonNameTextNode;
            _activationDelegate = activationDelegate;

            // Runs before any shimmer node is attached, so only the button and both labels are
            // hidden here; WithShimmerAnimation hides the shimmer itself.
            HideTab();
            _buttonNode.Clicked += OnButtonClicked;
        }

        public void InitTab()
        {
            _activeNameTextNode.TextLineRenderer.Text = _albumModel.Name;
            _buttonNameTextNode.TextLineRenderer.Text = _albumModel.Name;

            RefreshState();
        }

        public AlbumTabComponent WithAlbumModel(AlbumModel albumModel)
        {
            _albumModel = albumModel;
            return this;
        }

        public AlbumTabComponent WithShinyAlbum(WosShinyAlbumInfo shinyAlbumInfo)
        {
            _shinyAlbumInfo = shinyAlbumInfo;
            return this;
        }

        public AlbumTabComponent WithShimmerAnimation(ControlNode shimmerAnimation)
        {
            _shimmerAnimation = shimmerAnimation;
            _shimmerAnimation.Hidden = true;
            return this;
        }

        public void SetActive(bool isActive)
        {
            _isActive = isActive;
            RefreshState();
        }

        public void RefreshState()
        {
            // Also covers a model that was never set, since _albumModel starts as
            // AlbumModel.Empty.
            if (_albumModel == AlbumModel.Empty)
            {
                HideTab();
                return;
            }

            if (_isActive)
            {
                // Invoked on every refresh while active, so InitTab and repeated SetActive(true)
                // calls each trigger it again.
                _activationDelegate();
            }

            _buttonNode.Hidden = false;

            _activeNameTextNode.Hidden = !_isActive;
            _buttonNameTextNode.Hidden = _isActive;

            if (_shimmerAnimation != null)
            {
                _shimmerAnimation.Hidden = false;
            }
        }

        private void OnButtonClicked()
        {
            // Clicks on the tab that is already active are ignored.
            if (!_isActive)
            {
                Clicked(this);
            }
        }

        private void HideTab()
        {
            _buttonNode.Hidden = true;
            _activeNameTextNode.Hidden = true;
            _buttonNameTextNode.Hidden = true;

            if (_shimmerAnimation != null)
            {
                _shimmerAnimation.Hidden = true;
            }
        }

        public bool IsActive => _isActive;

        /// <summary>
        /// Read from the button alone, which RefreshState and HideTab always toggle together with
        /// the labels.
        /// </summary>
        public bool IsVisible => !_buttonNode.Hidden;

        public AlbumModel GetAlbumModel => _albumModel;

        public WosShinyAlbumInfo GetShinyAlbumInfo => _shinyAlbumInfo;

        public void Dispose()
        {
            _buttonNode.Clicked -= OnButtonClicked;
        }
    }
}
