/*
 * Fills an XHunt inner item with a fixed title and, as subtitle, the SlotoCards text when the main
 * SKU is SkuA or the item's own message otherwise. Views without the text interface or other data
 * types are skipped.
 */
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;
using SF.Common.Model;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.InnerItem
{
    public class InboxXHuntInnerPresenter : IInboxInnerPresenter
    {
        public void UpdateView(IInboxView view, InboxInnerViewModel viewModel, IInboxInnerTexts texts)
        {
            IInboxInnerTextView innerTextView = view as IInboxInnerTextView;
            InboxXHuntInnerModel data = viewModel.Data as InboxXHuntInnerModel;
            if (innerTextView == null || data == null)
                return;
            innerTextView.SetTitle(texts.Line0InnerItemXHuntText);
            innerTextView.SetSubTitle(data.MainSku == SkuId.SkuA ? texts.Line1InnerItemXHuntSlotoCardsText : data.Message);
        }
    }
}
