/*
 * Builds the title, subtitle and middle text for an inbox group row. For each group type it picks
 * fixed texts from the view or plural forms resolved from a pattern key and a count, where the
 * count is the item number or a summed coin or card amount. When the group has items the title and
 * subtitle are set; when it is empty only the middle text is, which for most types is a collected
 * or expired message.
 */
using System.Linq;
using BRITEVEX.PlayerProfile.Inbox.Model.Group;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem.Interface;
using BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using XLog;

namespace BRITEVEX.PlayerProfile.Inbox.Presenter.Group
{
    public class InboxGroupTextsPresenter : IInboxGroupPresenter
    {
        private readonly Logger Log = LogManager.Default.GetLogger("InboxGroupTextsPresenter");
        public void UpdateView(IInboxView view, InboxGroupViewModel viewModel)
        {
            IInboxGroupTextView textView = view as IInboxGroupTextView;
            if (textView == null || viewModel?.GroupModel == null)
                return;
            SetRegularGroupTexts(viewModel, textView);
        }

        private void SetRegularGroupTexts(InboxGroupViewModel viewModel, IInboxGroupTextView textView)
        {
            // The item count drives both the plural titles and the final choice between title and
            // subtitle or middle text.
            int amountOfInnerItems = viewModel.AmountOfInnerItems;
            string titleText = string.Empty;
            string subTitleText = string.Empty;
            string middleText = string.Empty;
            // Types missing from the switch leave all three texts empty before they are passed on.
            switch (viewModel.GroupModel.Type)
            {
                // The title pluralizes on the item count, e.g. 3 gifts resolves the plural form
                // for 3.
                case InboxGroupType.Coins:
                    titleText = GetPluralText(textView,
                        textView.Line0Node,
                        "line0_coinsGift_{0}",
                        amountOfInnerItems);
                    // The subtitle pluralizes on the summed coins of all coin-providing items,
                    // e.g. items of 500 and 1500 resolve the form for 2000.
                    subTitleText = GetPluralText(textView,
                        textView.Line1Node,
                        "line1_coinsGroup_{0}",
                        viewModel.GroupModel.GetInnerItems<IInboxCoinsProvider>().Sum(c => c.CoinsAmount));
                    middleText = textView.Line0CoinsGiftCollectedText;
                    break;
                case InboxGroupType.SlotoCards:
                    titleText = GetPluralText(textView, textView.Line0Node, "line0_cardsGift_{0}", amountOfInnerItems);
                    subTitleText = GetPluralText(textView, textView.Line1Node, "line1_cardsGroup_{0}",
                        viewModel.GroupModel.GetInnerItems<IInboxCardsProvider>().Sum(c => c.CardsAmount));
                    middleText = textView.Line0CardsGiftCollectedText;
                    break;
                case InboxGroupType.MysteryGift:
                    titleText = GetPluralText(textView, textView.Line0Node, "line0_mysteryGift_{0}", amountOfInnerItems);
                    subTitleText = textView.Line1MysteryGroupText;
                    middleText = textView.Line0MysteryGiftCollectedText;
                    break;
                case InboxGroupType.MiniGames:
                    titleText = GetPluralText(textView, textView.Line0Node, "line0_miniGamesGift_{0}", amountOfInnerItems);
                    subTitleText = textView.Line1MiniGamesGroupText;
                    middleText = textView.Line0MiniGamesGiftCollectedText;
                    break;
                case InboxGroupType.Support:
                    titleText = textView.Line0CustomerSupportText;
                    subTitleText = GetPluralText(textView, textView.Line1Node, "line1_gifts_{0}", amountOfInnerItems);
                    middleText = textView.Line0SupportGiftCollectedText;
                    break;
                case InboxGroupType.GiftAfterPurchase:
                    titleText = GetPluralText(textView, textView.Line0Node, "line0_giftCard_{0}", amountOfInnerItems);
                    // With no collections left (allowance below 1) and an extend view model
                    // present, the limit text replaces the subtitle; otherwise the allowance, e.g.
                    // 3, is formatted into the subtitle pattern.
                    subTitleText = viewModel.CollectingAllowance < 1 && viewModel.InboxExtendGiftCardsViewModel != null
                        ? textView.Line1GiftCardsGroupLimitText
                        : string.Format(textView.SubTitleGiftCardGroupText, viewModel.CollectingAllowance);
                    middleText = textView.Line0GiftCardsGiftCollectedText;
                    break;
                case InboxGroupType.PromoCodes:
                    titleText = GetPluralText(textView, textView.Line0Node, "line0_promoCodes_{0}", amountOfInnerItems);
                    subTitleText = textView.Line1PromoCodesGroupText;
                    // Empty promo-code groups show the expired text as their middle text, unlike
                    // the collected texts of the other types.
                    middleText = textView.Line0PromocodesExpiredText;
                    break;
                case InboxGroupType.Recovery:
                    titleText = textView.Line0RecoveryText;
                    subTitleText = GetPluralText(textView, textView.Line1Node, "line1_gifts_{0}", amountOfInnerItems);
                    // Recovery reuses the support collected text.
                    middleText = textView.Line0SupportGiftCollectedText;
                    break;
                case InboxGroupType.RewardedVideos:
                    titleText = textView.Line0RewardedVideosGiftText;
                    subTitleText = textView.Line1RewardedVideosGiftText;
                    // Rewarded-video and migration groups have no middle text, so when empty they
                    // get an empty string.
                    middleText = string.Empty;
                    break;
                case InboxGroupType.SlotoBucks:
                    titleText = GetPluralText(textView, textView.Line0Node, "line0_slotoBucksGift_{0}", amountOfInnerItems);
                    subTitleText = textView.Line1SlotoBucksText;
                    middleText = textView.Line0SlotoBucksAllCollectedText;
                    break;
                case InboxGroupType.Migration:
                    titleText = textView.Line0WelcomeGiftText;
                    // Migration sums coins the same way as Coins but keeps a fixed welcome title.
                    var migrationAmount = viewModel.GroupModel.GetInnerItems<IInboxCoinsProvider>().Sum(c => c.CoinsAmount);
                    subTitleText = GetPluralText(textView, textView.Line1Node, "line1_coins_{0}", migrationAmount);
                    middleText = string.Empty;
                    break;
            }

            SetGroupTexts(textView, titleText, subTitleText, middleText, amountOfInnerItems);
        }
        
        /// <summary>
        /// Resolves the pattern on the given container node into the plural form for count, then
        /// formats the count into its {0}; the double parameter lets both int item counts and
        /// summed amounts widen into it.
        /// </summary>
        private static string GetPluralText(IInboxGroupTextView textView, ContainerNode cointainer, string pattern, double count)
        {
            string multiPattern = textView.TextResolver.InitFromArt(cointainer, pattern).Resolve(count);
            return string.Format(multiPattern, count.ToCommaSeparatedString());
        }

        private void SetGroupTexts(IInboxGroupTextView view, 
            string title, string subTitle, string middleText, int amountOfInnerItems)
        {
            // Title and subtitle are set only when items exist; otherwise only the middle text is
            // set, and nothing here clears the other texts.
            if (amountOfInnerItems > 0)
            {
                view.SetTitle(title);
                view.SetSubTitle(subTitle);
            }
            else
            {
                view.SetMiddleText(middleText);
            }
        }
    }
}
