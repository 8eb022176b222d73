/*
 * Displays the social bonus game panel scene and lets callers fill player seats with an avatar
 * image and a character sprite. InitializeComponents resolves the named scene nodes into public
 * fields, and the constructor then gathers the item, player and character-set nodes into arrays
 * that AddImages indexes by seat position. The panel and each item are driven by string events on
 * their state machines: AddImages and Show send them directly, while the Panel_ and Item_ helper
 * methods post them. Each AddImages call appends new child nodes rather than replacing earlier
 * ones, so calling it twice for a seat leaves two images and two sprites there.
 */
using System.Linq;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.SocialBonus.View
{
    [SceneResource(@"SocialLiftModule/Bonus/panel/scene@.object", ScreenConstructor.FromTop, SceneVersion.v3)]
    public class SocialBonusGamePanelView : UIControlV3
    {
        /// <summary>
        /// Item controls indexed by seat position in AddImages; their length bounds the
        /// userPositionId that is accepted.
        /// </summary>
        private readonly ControlNode[] _items;
        /// <summary>
        /// Player containers that receive character sprites, indexed with the same seat position as
        /// _items.
        /// </summary>
        private readonly ContainerNode[] _players;
        /// <summary>
        /// Template sprites whose frame sheets are copied onto new character sprites; indexed by
        /// character type.
        /// </summary>
        private readonly SpriteNode[] _characterTypes;
        private readonly WebImageLoader _webImageLoader;

        /// <summary>
        /// Root panel control; every other node field is looked up beneath it, so it must be
        /// assigned before any of them.
        /// </summary>
        public ControlNode _panel;

        public SpriteNode _player_set_1;
        public SpriteNode _player_set_2;
        public SpriteNode _player_set_3;
        public SpriteNode _player_set_6;
        public SpriteNode _player_set_4;
        public SpriteNode _player_set_5;
        public SpriteNode _player_set_0;

        public ContainerNode _social_Bonus_game_container;

        public ContainerNode _player_0;
        public ContainerNode _player_1;
        public ContainerNode _player_2;
        public ContainerNode _player_3;
        public ContainerNode _player_4;
        public ContainerNode _player_5;
        public ContainerNode _player_6;
        public ContainerNode _player_7;

        public ControlNode _item_0;
        public ControlNode _item_2;
        public ControlNode _item_3;
        public ControlNode _item_4;
        public ControlNode _item_5;
        public ControlNode _item_6;
        public ControlNode _item_7;
        public ControlNode _item_1;

        public ContainerNode _item_0image;
        public ContainerNode _item_2image;
        public ContainerNode _item_3image;
        public ContainerNode _item_4image;
        public ContainerNode _item_5image;
        public ContainerNode _item_6image;
        public ContainerNode _item_7image;
        public ContainerNode _item_1image;

        public SocialBonusGamePanelView(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader webImageLoader)
            : base(rootNode, contentManager)
        {
            _webImageLoader = webImageLoader;
            // These pattern lookups dereference _panel, so InitializeComponents must already have
            // assigned it when the constructor body runs; otherwise they fail with a null
            // reference.
            _items = _panel.GetAllChildByPattern<ControlNode>("item_{0}").ToArray();
            _players = _panel.GetAllChildByPattern<ContainerNode>("player_{0}").ToArray();
            _characterTypes = _panel.GetAllChildByPattern<SpriteNode>("player_set_{0}").ToArray();
        }

        /// <summary>
        /// Places a user's avatar and character sprite into seat userPositionId and switches the
        /// seat to active when isCurrent is true, or to empty otherwise. Positions outside 0 to
        /// _items.Length - 1 are ignored without any message; with eight items, for example, -1 and
        /// 8 do nothing. The check covers only _items, so _players must have at least as many
        /// entries.
        /// </summary>
        public void AddImages(string imageUrl, int userPositionId, int characterType, bool isCurrent)
        {
            if (userPositionId >= 0 && userPositionId < _items.Length)
            {
                var webImage = new WebImageNode(_panel.Game, _webImageLoader, true);
                webImage.Url = imageUrl;
                // The image node gets an id such as user_3 for seat 3.
                webImage.Id = string.Format("user_{0}", userPositionId.ToString());
                // The state event is sent before the image is added, choosing the item's active or
                // empty state.
                _items[userPositionId].StateMachine.SendEvent(isCurrent ? new ParamEvent<string>("active") : new ParamEvent<string>("empty"));
                _items[userPositionId].FindById<ContainerNode>("image").AddChild(webImage);

                var playerCharacterType = new SpriteNode(_panel.Game, this.ContentManager);
                // Character type 0 is treated as 1, so both 0 and 1 copy the frame sheet of
                // _characterTypes[1], while 4 copies _characterTypes[4]. Any value passed must be
                // a valid index into that array.
                int newCharacterType = characterType == 0 ? 1 : characterType;
                // Only the frame sheet is shared with the template sprite; the sprite node itself
                // is newly created for this seat.
                playerCharacterType.NormalSpriteRenderer.SpriteFrameSheet = _characterTypes[newCharacterType].NormalSpriteRenderer.SpriteFrameSheet;
                _players[userPositionId].AddChild(playerCharacterType);
            }
        }

        /// <summary>
        /// Sends the intro event immediately through SendEvent, whereas Panel_Intro posts the same
        /// event name through PostStateMachineEvent.
        /// </summary>
        public void Show()
        {
            _panel.StateMachine.SendEvent(new ParamEvent<string>("intro"));

        }

        /// <summary>
        /// Each Panel_ and Item_ helper below posts one fixed event name (default, intro, ingame,
        /// empty or active) to the state machine of one node.
        /// </summary>
        public void Panel_Default()
        {
            this._panel.PostStateMachineEvent("default");
        }
        public void Panel_Intro()
        {
            this._panel.PostStateMachineEvent("intro");
        }
        public void Panel_Ingame()
        {
            this._panel.PostStateMachineEvent("ingame");
        }
        /// <summary>
        /// The item helpers are grouped per item in the order 0, 2 through 7, then 1, following the
        /// field declarations.
        /// </summary>
        public void Item_0_Default()
        {
            this._item_0.PostStateMachineEvent("default");
        }
        public void Item_0_Empty()
        {
            this._item_0.PostStateMachineEvent("empty");
        }
        public  void Item_0_Active()
        {
            this._item_0.PostStateMachineEvent("active");
        }
        public void  Item_2_Default()
        {
            this._item_2.PostStateMachineEvent("default");
        }
        public void  Item_2_Empty()
        {
            this._item_2.PostStateMachineEvent("empty");
        }
        public void  Item_2_Active()
        {
            this._item_2.PostStateMachineEvent("active");
        }
        public void  Item_3_Default()
        {
            this._item_3.PostStateMachineEvent("default");
        }
        public  void Item_3_Empty()
        {
            this._item_3.PostStateMachineEvent("empty");
        }
        public   void Item_3_Active()
        {
            this._item_3.PostStateMachineEvent("active");
        }
        public   void Item_4_Default()
        {
            this._item_4.PostStateMachineEvent("default");
        }
        public    void Item_4_Empty()
        {
            this._item_4.PostStateMachineEvent("empty");
        }
        public    void Item_4_Active()
        {
            this._item_4.PostStateMachineEvent("active");
        }
        public    void Item_5_Default()
        {
            this._item_5.PostStateMachineEvent("default");
        }
        public void Item_5_Empty()
        {
            this._item_5.PostStateMachineEvent("empty");
        }
        public   void Item_5_Active()
        {
            this._item_5.PostStateMachineEvent("active");
        }
        public    void Item_6_Default()
        {
            this._item_6.PostStateMachineEvent("default");
        }
        public    void Item_6_Empty()
        {
            this._item_6.PostStateMachineEvent("empty");
        }
        public    void Item_6_Active()
        {
            this._item_6.PostStateMachineEvent("active");
        }
        public    void Item_7_Default()
        {
            this._item_7.PostStateMachineEvent("default");
        }
        public    void Item_7_Empty()
        {
            this._item_7.PostStateMachineEvent("empty");
        }
        public    void Item_7_Active()
        {
            this._item_7.PostStateMachineEvent("active");
        }
        public   void Item_1_Default()
        {
            this._item_1.PostStateMachineEvent("default");
        }
        public   void Item_1_Empty()
        {
            this._item_1.PostStateMachineEvent("empty");
        }
        public   void Item_1_Active()
        {
            this._item_1.PostStateMachineEvent("active");
        }

        /// <summary>
        /// Resolves every named node of the loaded scene into the public fields, starting from
        /// panel. Item image containers are searched inside their own item, so the item lookups
        /// must come first. The base implementation runs last, after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _panel = this._sceneObject.FindById<ControlNode>("panel");
            _player_set_1 = this._panel.FindById<SpriteNode>("player_set_1");
            _player_set_2 = this._panel.FindById<SpriteNode>("player_set_2");
            _player_set_3 = this._panel.FindById<SpriteNode>("player_set_3");
            _player_set_6 = this._panel.FindById<SpriteNode>("player_set_6");
            _player_set_4 = this._panel.FindById<SpriteNode>("player_set_4");
            _player_set_5 = this._panel.FindById<SpriteNode>("player_set_5");
            _player_set_0 = this._panel.FindById<SpriteNode>("player_set_0");
            // The scene id starts with a capital S, unlike the field name, so the lookup string
            // must keep that spelling.
            _social_Bonus_game_container = this._panel.FindById<ContainerNode>("Social_Bonus_game_container");
            _player_0 = this._panel.FindById<ContainerNode>("player_0");
            _player_1 = this._panel.FindById<ContainerNode>("player_1");
            _player_2 = this._panel.FindById<ContainerNode>("player_2");
            _player_3 = this._panel.FindById<ContainerNode>("player_3");
            _player_4 = this._panel.FindById<ContainerNode>("player_4");
            _player_5 = this._panel.FindById<ContainerNode>("player_5");
            _player_6 = this._panel.FindById<ContainerNode>("player_6");
            _player_7 = this._panel.FindById<ContainerNode>("player_7");
            _item_0 = this._panel.FindById<ControlNode>("item_0");
            _item_2 = this._panel.FindById<ControlNode>("item_2");
            _item_3 = this._panel.FindById<ControlNode>("item_3");
            _item_4 = this._panel.FindById<ControlNode>("item_4");
            _item_5 = this._panel.FindById<ControlNode>("item_5");
            _item_6 = this._panel.FindById<ControlNode>("item_6");
            _item_7 = this._panel.FindById<ControlNode>("item_7");
            _item_1 = this._panel.FindById<ControlNode>("item_1");

            // Each of these is the same container that AddImages reaches through FindById on the
            // item.
            _item_0image = this._item_0.FindById<ContainerNode>("image");
            _item_2image = this._item_2.FindById<ContainerNode>("image");
            _item_3image = this._item_3.FindById<ContainerNode>("image");
            _item_4image = this._item_4.FindById<ContainerNode>("image");
            _item_5image = this._item_5.FindById<ContainerNode>("image");
            _item_6image = this._item_6.FindById<ContainerNode>("image");
            _item_7image = this._item_7.FindById<ContainerNode>("image");
            _item_1image = this._item_1.FindById<ContainerNode>("image");
            base.InitializeComponents();
        }
    }
}
