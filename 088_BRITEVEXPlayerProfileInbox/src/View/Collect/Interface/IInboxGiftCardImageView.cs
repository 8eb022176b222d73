/*
 * View contract for choosing the gift card image: six numbered option methods plus one more, each
 * a parameterless call.
 */
namespace BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface
{
    public interface IInboxGiftCardImageView
    {
        void SowGiftAfterPurchaseOption1();

        void SowGiftAfterPurchaseOption2();

        void SowGiftAfterPurchaseOption3();

        void SowGiftAfterPurchaseOption4();

        void SowGiftAfterPurchaseOption5();

        void SowGiftAfterPurchaseOption6();

        void SowGifrCardMgap();
    }
}
