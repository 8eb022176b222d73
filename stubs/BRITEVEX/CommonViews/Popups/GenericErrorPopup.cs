// Stand-in for the framework's generic error popup (BRITEVEX.CommonViews.Popups.GenericErrorPopup): tells the player
// something could not be done (txt_title, txt_message); OK (btn_ok) closes it with Ok, the close button (btn_close)
// with Close. Its presets set the texts of the errors the features show.
using BRITEVEX.Common;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups
{
    [SceneResource("Popups/GenericError/sceneGenericErrorPopup.object")]
    public class GenericErrorPopup : PopupV3<GenericPopupResult>, IGenericErrorPopup
    {
        public GenericErrorPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            ButtonOk.Clicked += () => DoClose(GenericPopupResult.Ok);
            ButtonClose.Clicked += () => DoClose(GenericPopupResult.Close);
        }

        public ButtonNode ButtonOk { get; private set; }

        public ButtonNode ButtonClose { get; private set; }

        public BitmapTextNode Title { get; private set; }

        public BitmapTextNode Message { get; private set; }

        /// <summary>The message line, by the name the level map's error command reads it under.</summary>
        public BitmapTextNode _line1Txt => Message;

        public GenericErrorPopup SomethingWentWrong() => With("Oops!", BRITEVEX.TextResources.AppResources.SomethingWentWrong);

        /// <summary>The adventures jackpot's wheel could not be played (025).</summary>
        public GenericErrorPopup SomethingWentWrongExitEvteriaQuest() => With("Oops!", BRITEVEX.TextResources.AppResources.SomethingWentWrong);

        public GenericErrorPopup SomethingHappened() => With("Oops!", BRITEVEX.TextResources.AppResources.SomethingWentWrong);

        public GenericErrorPopup PleaseTryAgainLater() => With("Oops!", "Something went wrong. Please try again later.");

        public GenericErrorPopup SlotoBucksGiftUnavailable() => With("Oops!", "This gift cannot be collected right now.");

        public GenericErrorPopup EditProfileError() => With("Oops!", "Your profile cannot be edited right now. Please try again later.");

        public GenericErrorPopup SavingProfileError() => With("Oops!", "Your profile could not be saved. Please try again later.");

        public GenericErrorPopup SlotoCardsMaintenance() =>
            With(BRITEVEX.TextResources.AppResources.Popups_title_OopsEMark, BRITEVEX.TextResources.AppResources.SlotoCards_ErrorConfig_Line2);

        /// <summary>The given title and message (the OK button keeps its own text).</summary>
        public GenericErrorPopup WithText(SF.Common.Utils.PopupTextDescriptor text) => With(text.Title, text.Message);

        private GenericErrorPopup With(string title, string message)
        {
            Title.Text = title;
            Message.Text = message;
            return this;
        }

        protected override void InitializeComponents()
        {
            ButtonOk = _sceneObject.FindById<ButtonNode>("btn_ok");
            ButtonClose = _sceneObject.FindById<ButtonNode>("btn_close");
            Title = _sceneObject.FindById<BitmapTextNode>("txt_title");
            Message = _sceneObject.FindById<BitmapTextNode>("txt_message");
            base.InitializeComponents();
        }
    }
}
