using System.Linq;
using Monosyne.Content;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.PlayerProfile.Inbox.Presenter;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;

namespace BRITEVEX.PlayerProfile.Inbox.View.Collect
{
    /// <summary>
    /// The rest of the Inbox's group row: its constructor (the plural text resolver and the group presenters, the row's
    /// buttons wired to their handlers) and its expanded and collapsed looks (the group's inner items shown or hidden).
    /// </summary>
    public partial class InboxGroupItemView
    {
        public InboxGroupItemView(AbstractNode node, IHierarchicContentManager contentManager, IPluralTextResolver textResolver,
            IInboxGroupPresenter[] groupPresenters)
            : base(node, contentManager)
        {
            _textResolver = textResolver;
            _groupPresenters = groupPresenters;
            _originalBgHeigth = _bgN9.BoundingRect.Height;
            _expandButton.TouchEvent += OnExpandButtonTouched;
            _collectAllBtn.Clicked += OnCollectAllClicked;
            _giftCardBtn.Clicked += OnPurchaseGiftCardsCapClicked;
            _btnWatchVideo.Clicked += OnWatchVideoClicked;
            _acceptBtn.Clicked += OnFriendsPermissionClicked;
        }

        /// <summary>Shows the group's inner items (its model's, in the inner table) under its header.</summary>
        private void ShowItemExpanded()
        {
            if (_innerItemsTableNode != null)
            {
                if (_innerItemsTableNode.Parent != _itemGroup)
                    _itemGroup.AddChild(_innerItemsTableNode);
                _innerItemsTableNode.DataModel = new SimpleListModel<InboxInnerViewModel>(_model.InnerItems.ToList());
            }
            _itemGroup.Visible = true;
            ExpandArrow_Open();
        }

        /// <summary>Shows the group's header only.</summary>
        private void ShowItemCollapsed()
        {
            _itemGroup.Visible = false;
            ExpandArrow_Close();
        }
    }
}
