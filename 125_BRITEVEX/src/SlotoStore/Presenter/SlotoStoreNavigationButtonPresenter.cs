/*
 * Drives a single section button: SetData records the section type, passes it to the view and
 * loads the icon. The icon comes from the model's stream, or the view's default icon is used when
 * there is no stream. Clicks from the view are re-raised as NavigationButtonClicked carrying
 * BtnType. HighlightButton and ResetButton just switch the view's visual state.
 */
using System;
using System.IO;
using JetBrains.Annotations;
using SF.Common.Network;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.Validation;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotoStore.Presenter.Interfaces;
using BRITEVEX.SlotoStore.ViewModel;
using BRITEVEX.SlotoStore.ViewModel.NavigationBar;

namespace BRITEVEX.SlotoStore.Presenter
{
    [UsedImplicitly]
    public class SlotoStoreNavigationButtonPresenter : PresenterBase<ISlotoStoreNavigationButton>
    {
        /// <summary>
        /// Holds its default value until SetData runs, so a click before then reports that default
        /// section.
        /// </summary>
        public SlotoStoreSectionType BtnType;

        private readonly IWebImageLoader _webImageLoader;
        private WebImageCachedNode _iconNode;

        public event Action<SlotoStoreSectionType> NavigationButtonClicked = a => { };

        public SlotoStoreNavigationButtonPresenter(PresenterParameters parameters, IWebImageLoader webImageLoader) : base(parameters)
        {
            _webImageLoader = webImageLoader;

            // Subscribed in the constructor and removed in OnViewDispose.
            View.ButtonClicked += OnButtonClicked;
        }

        public void SetData(SlotoStoreNavigationButtonModel btnModel)
        {
            BtnType = btnModel.Type;
            View.SetSectionType(BtnType);
            PrepareIcon(btnModel.IconImageStream);
        }

        private void PrepareIcon(Stream iconImageStream)
        {
            // Without a stream no image node is created, and the view shows its default icon.
            if (!ValidationRules.CheckNotNull(iconImageStream))
            {
                View.SetDefaultIconImage();
                return;
            }

            _iconNode = new WebImageCachedNode(View.IconContainer.Game, _webImageLoader);

            _iconNode.Stream = iconImageStream;

            View.IconContainer.AddChild(_iconNode);
        }

        public void HighlightButton()
        {
            View.SetButtonActive();
        }

        public void ResetButton()
        {
            View.ResetButton();
        }

        private void OnButtonClicked()
        {
            // The empty default handler means this call never throws on a missing subscriber.
            NavigationButtonClicked(BtnType);
        }

        protected override void OnViewDispose()
        {
            View.ButtonClicked -= OnButtonClicked;
            base.OnViewDispose();
        }
    }
}
