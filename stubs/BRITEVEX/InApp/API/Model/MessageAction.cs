// Stand-in for the in-app API's message actions (BRITEVEX.InApp.API.Model.MessageAction): what tapping an in-app
// message (or one of its calls to action) does.
namespace BRITEVEX.InApp.API.Model
{
    public enum MessageAction
    {
        None = 0,
        Close,
        DoNothing,
        /// <summary>Opens the message's own in-app popup.</summary>
        OpenInAppPopUp,
        /// <summary>Opens the in-apps whose ids the message's ActionData lists.</summary>
        OpenInAppAction,
        /// <summary>Opens the deep link that the message's ActionData holds.</summary>
        DEEP_LINK,
        /// <summary>Opens the card album's duplicate conversion popup (125/AlbumRecompletion).</summary>
        OpenConversionPopup,
        /// <summary>Shown as the duplicate conversion lobby banner (125/AlbumRecompletion).</summary>
        ConversionDuplicatesBanner,
        /// <summary>Shows a window in the message itself (084's news feed leaves the feed open).</summary>
        ShowWindow,
        /// <summary>A bonus message not shown while payments are hidden from the player (084).</summary>
        BonusWithHidePayment,
    }
}
