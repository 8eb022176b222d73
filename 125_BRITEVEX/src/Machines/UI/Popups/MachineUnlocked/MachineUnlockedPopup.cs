/*
 * Popup announcing one or two newly unlocked machines, with an icon for each and a play button.
 * The constructor sets CanPlayNow to true and adds a sprite node into each icon container.
 * SetMachines then assigns the icon sheets, shows a game's container only when that game has game
 * mania enabled, and switches the layout between one and two games. The play button closes with
 * PlayNow or GoToLobby, chosen from CanPlayNow at the moment of the click. Node fields are looked
 * up in InitializeComponents and used by the constructor.
 */
using ContentSystem.Components;
using Monosyne.Content;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Sprite;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Machines;
using BRITEVEX.TextResources;
using System;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Machines.UI.Popups.MachineUnlocked
{
    [SceneResource("Popups/SlotPopups/sceneGameUnlocked@.object")]
    public class MachineUnlockedPopup : PopupV3<MachineUnlockedPopupDestination>
    {
        /// <summary>
        /// Created once in the constructor; SetMachineInfo swaps only their sprite sheet and
        /// origin.
        /// </summary>
        private readonly SpriteReferenceNode _icon1WebImageNode;
        private readonly SpriteReferenceNode _icon2WebImageNode;

        /// <summary>
        /// Read inside the play button handler, so setting CanPlayNow after construction changes
        /// the result of a later click.
        /// </summary>
        private bool _canPlayNow;

#pragma warning disable 0649
        public ButtonNode _closeBtn;
        public ControlNode _gameIconsContainer;
        public ButtonNode _playBtn;
        public BitmapTextNode _t0;
        public BitmapTextNode _t1;
        public ControlNode _container1;
        public ControlNode _container2;
        public BitmapTextNode _btnName;
        public ContainerNode _iconContainer1;
        public ContainerNode _iconContainer2;
#pragma warning restore 0649
        public MachineUnlockedPopup(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            HandleCloseButton(_closeBtn);

            // Sets the default through the property so the button label starts as "play it now".
            CanPlayNow = true;
            // The lambda reads the field when clicked, not when wired.
            _playBtn.Clicked += () => DoClose(_canPlayNow ? MachineUnlockedPopupDestination.PlayNow : MachineUnlockedPopupDestination.GoToLobby);

            _icon1WebImageNode = new SpriteReferenceNode(Game);
            _icon2WebImageNode = new SpriteReferenceNode(Game);
            _iconContainer1.AddChild(_icon1WebImageNode);
            _iconContainer2.AddChild(_icon2WebImageNode);
        }

        /// <summary>
        /// The setter also relabels the play button to match the destination a click will return.
        /// </summary>
        public bool CanPlayNow
        {
            get => _canPlayNow;
            set
            {
                _canPlayNow = value;
                if (_canPlayNow)
                {
                    _btnName.TextLineRenderer.Text = AppResources.Popups_btnName_PlayItNow;
                    _canPlayNow = true;
                }
                else
                {
                    _btnName.TextLineRenderer.Text = AppResources.Popups_btnName_GoToLobby;
                    _canPlayNow = false;
                }
            }
        }

        /// <summary>
        /// A machine is skipped when it or its sprite sheet is null. The layout depends only on
        /// machine2: with machine2 and its sheet present it is two games, otherwise one game, even
        /// if machine1 was skipped.
        /// </summary>
        public void SetMachines(Tuple<GameModel, SpriteFrameSheet> machine1, Tuple<GameModel, SpriteFrameSheet> machine2 = null)
        {
            if ((machine1 != null) && (machine1.Item2 != null))
            {
                SetMachineInfo(machine1, _icon1WebImageNode, Container1_Show);
            }

            if ((machine2 != null) && (machine2.Item2 != null))
            {
                SetMachineInfo(machine2, _icon2WebImageNode, Container2_Show);

                GameIconsContainer_ShowTwoGames();
            }
            else
            {
                GameIconsContainer_ShowOneGame();
            }
        }

        /// <summary>
        /// Item1 must be non-null, because only the caller checks Item2. The container Show action
        /// runs only for game-mania-enabled games, and otherwise the container state is left as it
        /// was.
        /// </summary>
        private void SetMachineInfo(Tuple<GameModel, SpriteFrameSheet> machineInfo, SpriteReferenceNode spriteNode, System.Action gameManiaAction)
        {
            var g = machineInfo.Item1;
            if (g.IsGameManiaEnabled)
            {
                gameManiaAction();
            }

            var sheet = machineInfo.Item2;
            spriteNode.SpriteFrameSheetReference = sheet;
            // Uses the first frame, so the sheet needs at least one frame.
            var frameSize = sheet.FrameArray[0].Dimension;
            // Centres the sprite's origin by halving with a right shift; a 201x150 frame gives
            // origin (100, 75).
            spriteNode.TransformModel.Origin = new Monosyne.Vector2D((float) (frameSize.Width >> 1), (float) (frameSize.Height >> 1));
        }

        public void CloseBtn_NoSoundHover() => _closeBtn.PostStateMachineEvent("noSoundHover");
        public void CloseBtn_YesSoundHover() => _closeBtn.PostStateMachineEvent("yesSoundHover");
        public void CloseBtn_Up() => _closeBtn.PostStateMachineEvent("up");
        public void GameIconsContainer_ShowOneGame() => _gameIconsContainer.PostStateMachineEvent("ShowOneGame");
        public void GameIconsContainer_ShowTwoGames() => _gameIconsContainer.PostStateMachineEvent("ShowTwoGames");
        public void Container1_Empty() => _container1.PostStateMachineEvent("Empty");
        public void Container1_Show() => _container1.PostStateMachineEvent("Show");
        public void Container2_Empty() => _container2.PostStateMachineEvent("Empty");
        public void Container2_Show() => _container2.PostStateMachineEvent("Show");
        public void PlayBtn_NoSoundHover() => _playBtn.PostStateMachineEvent("noSoundHover");
        public void PlayBtn_YesSoundHover() => _playBtn.PostStateMachineEvent("yesSoundHover");
        public void PlayBtn_Up() => _playBtn.PostStateMachineEvent("up");
        protected override void InitializeComponents()
        {
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _gameIconsContainer = _sceneObject.FindById<ControlNode>("GameIconsContainer");
            _playBtn = _sceneObject.FindById<ButtonNode>("PlayBtn");
            _t0 = _sceneObject.FindById<BitmapTextNode>("t0");
            _t1 = _sceneObject.FindById<BitmapTextNode>("t1");
            // The containers are found under the icons container and the icon containers under
            // those, so this order of lookups is required.
            _container1 = _gameIconsContainer.FindById<ControlNode>("Container1");
            _container2 = _gameIconsContainer.FindById<ControlNode>("Container2");
            _btnName = _playBtn.FindById<BitmapTextNode>("BtnName");
            _iconContainer1 = _container1.FindById<ContainerNode>("IconContainer1");
            _iconContainer2 = _container2.FindById<ContainerNode>("IconContainer2");
            base.InitializeComponents();
        }
    }
}
