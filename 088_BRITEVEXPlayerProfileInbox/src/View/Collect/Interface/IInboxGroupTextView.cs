using Monosyne.Scene.V3.Layout;
using BRITEVEX.Localization.API.PluralText;

namespace BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface
{
    public interface IInboxGroupTextView : IInboxBaseTextView
    {
        IPluralTextResolver TextResolver { get; }

        /// <summary>
        /// Line0Node is a linear layout group while Line1Node is a bounds layout element, so the
        /// two lines are arranged by different layout node types.
        /// </summary>
        LinearLayoutGroupNode Line0Node { get; }
        BoundsLayoutElementNode Line1Node { get; }
       
        void SetMiddleText( string middleText);

        string Line0CoinsGiftCollectedText { get; }

        string Line0CardsGiftCollectedText { get; }

        string Line0MysteryGiftCollectedText { get; }

        string Line0MiniGamesGiftCollectedText { get; }

        string Line0RecoveryText { get; }

        string Line0CustomerSupportText { get; }

        string  Line0SupportGiftCollectedText { get; }

        string Line0GiftCardsGiftCollectedText { get; }

        string Line0PromocodesExpiredText { get; }

        string Line0RewardedVideosGiftText { get; }

        string Line0SlotoBucksAllCollectedText { get; }

        string Line1MysteryGroupText { get; }

        string Line1MiniGamesGroupText { get;  }

        string Line1GiftCardsGroupLimitText { get;  }

        /// <summary>
        /// This member sits among the Line1 strings but carries a SubTitle prefix, so the member
        /// order here does not follow the prefixes.
        /// </summary>
        string SubTitleGiftCardGroupText { get;  }

        string Line1PromoCodesGroupText { get; }

        string Line1RewardedVideosGiftText { get; }

        string Line1SlotoBucksText {  get; }

        string Line0WelcomeGiftText { get; }
    }
}
