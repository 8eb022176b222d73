/*
 * Shows an error popup whose only result is Unit. The constructor posts the "show" state event at
 * once and wires the close button to close the popup. InitializeComponents binds every node field
 * by id before base initialization runs, and the constructor body depends on those fields already
 * being set. The remaining public methods each post one named state-machine event to the popup or
 * to the close button.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using Monosyne.Content;
using Monosyne.Ext.Utils;

namespace BRITEVEX.SilverLion.View.Popup
{
    [SceneResource("TappingGame/SilverLion/PopupsErrorHandling/scene@.object", ScreenConstructor.Viper, SceneSource.Sm)]
    public class SilverLionTapGameErrorPopup : PopupV3<Monosyne.Unit>
    {
        public ControlNode _popup;
        public ContainerNode _texts;
        public ButtonNode _closeBtn;
        public BitmapTextNode _txtLooksLike;
        public BitmapTextNode _txtDontWorry;
        public MultilineBitmapTextNode _txtRestart;
        public MultilineBitmapTextNode _txtRestartTo;
        public BitmapTextNode _txt_price;

        public SilverLionTapGameErrorPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Unlike the other Silver Lion popups, the show transition is posted here and not from
            // OnShow.
            Popup_Show();

            _closeBtn.Clicked += () => { DoClose(Monosyne.Unit.Nothing); };
        }

        /// <summary>
        /// Replaces the restart message with the text _txtRestartTo currently displays, so the
        /// alternate wording comes from the scene and not from code.
        /// </summary>
        public void WithRestartSlotomaniaText()
        {
            _txtRestart.TextRenderer.Text = TxtRestartToText;
        }

        public void Popup_Default()
        {
            _popup.PostStateMachineEvent("default");
        }
        
        public void Popup_Show()
        {
            _popup.PostStateMachineEvent("show");
        }
        
        public void Popup_Hide()
        {
            _popup.PostStateMachineEvent("hide");
        }
        
        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _texts = _popup.FindById<ContainerNode>("texts");
            _closeBtn = _popup.FindById<ButtonNode>("closeBtn");
            _txtLooksLike = _popup.FindById<BitmapTextNode>("txtLooksLike");
            _txtDontWorry = _popup.FindById<BitmapTextNode>("txtDontWorry");
            _txtRestart = _popup.FindById<MultilineBitmapTextNode>("txtRestart");
            // This node is looked up under _texts, so _texts must be bound before this line.
            _txtRestartTo = _texts.FindById<MultilineBitmapTextNode>("txtRestartTo");
            _txt_price = _closeBtn.FindById<BitmapTextNode>("txt_price");
                        
            base.InitializeComponents();
        }

        public string TxtRestartToText
        {
            get { return _txtRestartTo.GetVisualText(); }
        }
    }
}
