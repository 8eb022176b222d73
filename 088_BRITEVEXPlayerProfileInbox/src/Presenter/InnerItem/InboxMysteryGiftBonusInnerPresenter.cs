/*
 * Fills a mystery-gift inner item with the mystery image and two fixed texts from the supplied
 * text source. It does nothing unless the view has both the text and image interfaces and the item
 * data is a mystery-gift model; the model's contents are never read.
 */
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.InnerItem
{
  public class InboxMysteryGiftBonusInnerPresenter : IInboxInnerPresenter
  {
    public void UpdateView(IInboxView view, InboxInnerViewModel viewModel, IInboxInnerTexts texts)
    {
      IInboxInnerTextView innerTextView = view as IInboxInnerTextView;
      IInboxInnerImageView innerImage = view as IInboxInnerImageView;
      InboxMysteryGiftInnerModel data = viewModel.Data as InboxMysteryGiftInnerModel;
      if (innerTextView == null || innerImage == null || data == null)
        return;
      innerImage.SetMysteryImage();
      innerTextView.SetTitle(texts.Line0InnerItemMysteryGiftFeatureNameText);
      innerTextView.SetSubTitle(texts.Line1InnerItemMysteryGiftRecoveredText);
    }
  }
}
