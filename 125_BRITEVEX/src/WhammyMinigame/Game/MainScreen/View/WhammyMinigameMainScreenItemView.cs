/*
 * Binds one minigame item to a node tree loaded from a scene, and drives every visual change by
 * posting named events to the state machines of those nodes. InitializeComponents finds the nodes
 * by id; they stay null until then, so the event helpers need it to have run first. SetModel
 * stores the item model, picks a background colour from the model's Id and fills the reward text
 * through the injected text provider. Callers then switch the item between border on/off, win,
 * reward and hide states, and can place a reward image into the holder node.
 */
using SF.Common.UI;
using BRITEVEX.WhammyMinigame.Game.MainScreen.Interactor;
using BRITEVEX.WhammyMinigame.Game.Service.Model;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace BRITEVEX.WhammyMinigame.Game.MainScreen.View
{
    /// <summary>
    /// Ties this view to its scene asset, from which InitializeComponents resolves the nodes below
    /// by id.
    /// </summary>
    [SceneResourceAttribute(
        "Whammy/MainScene/sceneItem.object",
        ScreenConstructor.External,
        SceneVersion.V3)]
    public class WhammyMinigameMainScreenItemView : UIControlV3
    {
        /// <summary>
        /// _item holds the item-level states (open, default, reward, hide, border and win
        /// animations); every other node is looked up beneath it.
        /// </summary>
        public ControlNode _item;
        public ControlNode _itemBg;
        public ControlNode _rewardType;
        public ControlNode _itemTxtIndication;
        public ContainerNode _rewardHolder;
        public MultilineBitmapTextNode _itemRewardTxt;

        private WhammyMinigameItemModel _model;
        private readonly IWhammyMinigameRewardsTextProvider _textProvider;

        // Properties
        public int Id => _model.Id;

        public WhammyMinigameMainScreenItemView(
            ContainerNode rootNode,
            IHierarchicContentManager contentManager,
            IWhammyMinigameRewardsTextProvider textProvider) : base(rootNode, contentManager)
        {
            _textProvider = textProvider;
        }

        public void SetModel(WhammyMinigameItemModel model)
        {
            // The model is stored first because SetRewardsText reads _model.Rewards.
            _model = model;
            SetColor(_model.Id);
            SetRewardsText();
        }

        private void SetColor(int id)
        {
            // Ids map to four colours, e.g. 7 gives blue, 4 green, 10 orange and 9 pink; any id
            // outside 0–11 falls back to blue, like 1, 7 and 8.
            switch (id)
            {
                case 1:
                case 7:
                case 8:
                    ItemBg_Blue();
                    break;
                case 2:
                case 4:
                case 11:
                    ItemBg_Green();
                    break;
                case 3:
                case 5:
                case 10:
                    ItemBg_Orange();
                    break;
                case 0:
                case 6:
                case 9:
                    ItemBg_Pink();
                    break;
                default:
                    ItemBg_Blue();
                    break;
            }
        }

        public void ToggleBorder(bool visible)
        {
            if (visible)
            {
                Item_ONanim();
            }
            else
            {
                Item_OFFanim();
            }
        }

        public void SetWinState()
        {
            Item_WinAnim();
        }
        public void SetRewardState()
        {
            Item_Reward();
        }

        public void SetHideState()
        {
            Item_Hide();
        }

        /// <summary>
        /// A null node only switches to the static reward type and leaves the holder as it was.
        /// Otherwise any previous child is removed first, so the holder shows exactly the node
        /// passed in.
        /// </summary>
        public void SetImage(AbstractNode node)
        {
            if (node == null)
            {
                RewardType_Static();
                return;
            }

            RewardType_Dynamic();
            _rewardHolder.RemoveAllChildren();
            _rewardHolder.AddChild(node);
        }

        private void SetRewardsText()
        {
            // The indication is switched on before the text is set; the text comes from the
            // provider formatting the model's reward list.
            ItemTxtIndication_On();
            _itemRewardTxt.TextRenderer.Text = _textProvider.GetText(_model.Rewards);
        }

        /// <summary>
        /// Each helper below posts one fixed event name to one node's state machine and changes
        /// nothing else in the view.
        /// </summary>
        public void Item_Open()
        {
            _item.PostStateMachineEvent("open");
        }

        public void Item_Def()
        {
            _item.PostStateMachineEvent("def");
        }

        public void Item_Reward()
        {
            _item.PostStateMachineEvent("reward");
        }

        public void Item_Hide()
        {
            _item.PostStateMachineEvent("hide");
        }

        public void Item_ONanim()
        {
            _item.PostStateMachineEvent("ONanim");
        }

        public void Item_OFFanim()
        {
            _item.PostStateMachineEvent("OFFanim");
        }

        public void Item_WinAnim()
        {
            _item.PostStateMachineEvent("winAnim");
        }

        public void ItemBg_Blue()
        {
            _itemBg.PostStateMachineEvent("blue");
        }

        public void ItemBg_Green()
        {
            _itemBg.PostStateMachineEvent("green");
        }

        public void ItemBg_Orange()
        {
            _itemBg.PostStateMachineEvent("orange");
        }

        public void ItemBg_Pink()
        {
            _itemBg.PostStateMachineEvent("pink");
        }

        public void RewardType_Static()
        {
            _rewardType.PostStateMachineEvent("static");
        }

        public void RewardType_Dynamic()
        {
            _rewardType.PostStateMachineEvent("dynamic");
        }

        public void ItemTxtIndication_On()
        {
            _itemTxtIndication.PostStateMachineEvent("on");
        }

        public void ItemTxtIndication_Off()
        {
            _itemTxtIndication.PostStateMachineEvent("off");
        }

        protected override void InitializeComponents()
        {
            // Lookups run top-down: each node is searched under its parent, so rewardHolder
            // depends on rewardType and the text node on itemTxtIndication. The base call comes
            // after, once every field is set.
            _item = _sceneObject.FindById<ControlNode>("item");
            _itemBg = _item.FindById<ControlNode>("itemBg");
            _rewardType = _item.FindById<ControlNode>("rewardType");
            _itemTxtIndication = _item.FindById<ControlNode>("itemTxtIndication");
            _rewardHolder = _rewardType.FindById<ContainerNode>("rewardHolder");
            _itemRewardTxt = _itemTxtIndication.FindById<MultilineBitmapTextNode>("itemRewardTxt");

            base.InitializeComponents();
        }
    }
}
