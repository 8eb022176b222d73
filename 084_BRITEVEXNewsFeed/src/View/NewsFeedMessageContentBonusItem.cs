/*
 * Drives the news feed's bonus tile, whose collect button and text block each switch visual states
 * by posted state-machine events. SetData turns two model flags into one of four states: collect
 * enabled, collect disabled until every message is read, a static cooldown, or an animated switch
 * to cooldown. _bonusAvailable carries the previous call's result, so the animated switch plays
 * only when the tile goes straight from collectable to cooldown. InitializeComponents resolves
 * every child node by id before any state can be posted.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.NewsFeed.Model;

namespace BRITEVEX.NewsFeed.View
{
    [SceneResource("NewsFeed/sceneBonusItems.object", ScreenConstructor.V3, SceneVersion.V3)]
    public class NewsFeedMessageContentBonusItem : ScrollItemNode, IDataView<NewsFeedRegularBonusModel>
    {
        /// <summary>
        /// True only when the last SetData saw the bonus available and all messages seen, that is,
        /// when collect was enabled; it starts false.
        /// </summary>
        private bool _bonusAvailable;

        public ControlNode _bonusItems;
        public ControlNode _textContainer;
        public ButtonNode _btnCollect;
        public ContainerNode _txtHereIs_loc;
        public BitmapTextNode _txtCoinsReward;
        public ContainerNode _txtForNow_loc;
        public ContainerNode _txtNoMoreNews_loc;
        public ContainerNode _txtCollectYour_loc;
        public ContainerNode _txtReadAll_loc;
        public ContainerNode _txtFreeCoins_loc;
        public ContainerNode _txtAndCollect_loc;
        public ContainerNode _txtToSee_loc;
        public ContainerNode _txtComeBack_loc;
        public ContainerNode _txt_btn_loc;
        public BitmapTextNode _txtHereIs;
        public BitmapTextNode _txtForNow;
        public BitmapTextNode _txtNoMoreNews;
        public BitmapTextNode _txtCollectYour;
        public BitmapTextNode _txtReadAll;
        public BitmapTextNode _txtFreeCoins;
        public BitmapTextNode _txtAndCollect;
        public BitmapTextNode _txtToSee;
        public BitmapTextNode _txtComeBack;
        public BitmapTextNode _txt_btn;

        public NewsFeedMessageContentBonusItem(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// The tag is ignored, and the coin text is refreshed on every call whatever state follows.
        /// </summary>
        public void SetData(NewsFeedRegularBonusModel model, int tag)
        {
            var prevBonusAvailable = _bonusAvailable;
            // The old value is saved first because it is what separates the animated cooldown from
            // the static one below.
            _bonusAvailable = model.BonusAvailable && model.AllMessagesSeen;

            _txtCoinsReward.TextRenderer.Text = model.CoinsAmount.ToShortenedString(4);

            // For example, (BonusAvailable true, AllMessagesSeen false) leads to DisableCollect,
            // (true, true) to EnableCollect, and (false, any) to one of the two cooldown states.
            if (!model.BonusAvailable)
            {
                // Inside this branch _bonusAvailable is always false, so only the previous value
                // decides: after a (true, true) call, a (false, any) call plays hide and
                // afterCollect, and a second (false, any) call then shows empty and comeBack.
                if (prevBonusAvailable && !_bonusAvailable)
                {
                    BonusOnCooldownAnim();
                }
                else
                {
                    BonusOnCooldown();
                }
            }
            else
            {
                // With the bonus ready, the button still stays disabled and the text asks the
                // player to read all messages until AllMessagesSeen is true.
                if (model.AllMessagesSeen)
                {
                    EnableCollect();
                }
                else
                {
                    DisableCollect();
                }
            }
        }

        /// <summary>
        /// Each state helper posts one event to the button and one to the text container, so the
        /// two always change together.
        /// </summary>
        private void EnableCollect()
        {
            BtnCollect_Up();
            TextContainer_BeforeCollect();
        }

        private void DisableCollect()
        {
            BtnCollect_Disable();
            TextContainer_ReadAll();
        }

        private void BonusOnCooldown()
        {
            BtnCollect_Empty();
            TextContainer_ComeBack();
        }

        private void BonusOnCooldownAnim()
        {
            BtnCollect_Hide();
            TextContainer_AfterCollect();
        }

        public void TextContainer_BeforeCollect()
        {
            // The event names are plain strings with no compile-time check against the node's
            // state machine, so a misspelt name is only found at run time.
            _textContainer.PostStateMachineEvent("beforeCollect");
        }

        public void TextContainer_AfterCollect()
        {
            _textContainer.PostStateMachineEvent("afterCollect");
        }

        public void TextContainer_ComeBack()
        {
            _textContainer.PostStateMachineEvent("comeBack");
        }

        public void TextContainer_ReadAll()
        {
            _textContainer.PostStateMachineEvent("readAll");
        }

        public void BtnCollect_NoSoundHover()
        {
            _btnCollect.PostStateMachineEvent("noSoundHover");
        }

        public void BtnCollect_YesSoundHover()
        {
            _btnCollect.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent("up");
        }

        public void BtnCollect_Disable()
        {
            _btnCollect.PostStateMachineEvent("disable");
        }

        public void BtnCollect_Hide()
        {
            _btnCollect.PostStateMachineEvent("hide");
        }

        public void BtnCollect_Empty()
        {
            _btnCollect.PostStateMachineEvent("empty");
        }


        #region Node initialization

        /// <summary>
        /// Each lookup searches inside a node found earlier, so the order matters: BonusItems
        /// first, then textContainer and btnCollect, then the _loc containers, then their text
        /// nodes. txt_btn_loc is looked up under the button, not the text container.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bonusItems = _sceneObject.FindById<ControlNode>("BonusItems");
            _textContainer = _bonusItems.FindById<ControlNode>("textContainer");
            _btnCollect = _bonusItems.FindById<ButtonNode>("btnCollect");
            _txtHereIs_loc = _textContainer.FindById<ContainerNode>("txtHereIs_loc");
            _txtCoinsReward = _textContainer.FindById<BitmapTextNode>("txtCoinsReward");
            _txtForNow_loc = _textContainer.FindById<ContainerNode>("txtForNow_loc");
            _txtNoMoreNews_loc = _textContainer.FindById<ContainerNode>("txtNoMoreNews_loc");
            _txtCollectYour_loc = _textContainer.FindById<ContainerNode>("txtCollectYour_loc");
            _txtReadAll_loc = _textContainer.FindById<ContainerNode>("txtReadAll_loc");
            _txtFreeCoins_loc = _textContainer.FindById<ContainerNode>("txtFreeCoins_loc");
            _txtAndCollect_loc = _textContainer.FindById<ContainerNode>("txtAndCollect_loc");
            _txtToSee_loc = _textContainer.FindById<ContainerNode>("txtToSee_loc");
            _txtComeBack_loc = _textContainer.FindById<ContainerNode>("txtComeBack_loc");
            _txt_btn_loc = _btnCollect.FindById<ContainerNode>("txt_btn_loc");
            _txtHereIs = _txtHereIs_loc.FindById<BitmapTextNode>("txtHereIs");
            _txtForNow = _txtForNow_loc.FindById<BitmapTextNode>("txtForNow");
            _txtNoMoreNews = _txtNoMoreNews_loc.FindById<BitmapTextNode>("txtNoMoreNews");
            _txtCollectYour = _txtCollectYour_loc.FindById<BitmapTextNode>("txtCollectYour");
            _txtReadAll = _txtReadAll_loc.FindById<BitmapTextNode>("txtReadAll");
            _txtFreeCoins = _txtFreeCoins_loc.FindById<BitmapTextNode>("txtFreeCoins");
            _txtAndCollect = _txtAndCollect_loc.FindById<BitmapTextNode>("txtAndCollect");
            _txtToSee = _txtToSee_loc.FindById<BitmapTextNode>("txtToSee");
            _txtComeBack = _txtComeBack_loc.FindById<BitmapTextNode>("txtComeBack");
            _txt_btn = _txt_btn_loc.FindById<BitmapTextNode>("txt_btn");

            // The base call comes last, after every field has been assigned.
            base.InitializeComponents();
        }
        #endregion
    }
}
