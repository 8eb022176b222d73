/*
 * Popup view for the new-machines scene named in the SceneResource attribute. InitializeComponents
 * binds the scene nodes by id: the slots, amount text and buttons under newMachinesPopup, txtBtn
 * under the collect button, and the label nodes under txtBtn. The constructor subscribes to
 * _btnCollect and _btnClose, so those fields must already be set when its body runs, and it
 * registers an owned disposable that removes both subscriptions. OnShow raises Displayed, Hide and
 * the back button close the popup, and the other public methods each post one named event to a
 * node's state machine.
 */
using System;
using Monosyne.MVC;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.General;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.UI.Scene;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.LevelMap.OpenMachines.View
{
    [SceneResource("LevelMap/Popups/NewFeature/sceneNewMachines.object",
        ScreenConstructor.BaseScreen, ContentSystem.Scenes.SceneVersion.V3)]
    public class LevelMapOpenMachinesPopup : PopupV3<Unit>, ILevelMapOpenMachinesPopup
    {
        /// <summary>
        /// Supplies the sprite sheet for each game icon added by SetMachineIcon.
        /// </summary>
        private readonly IGameIconProvider _gameIconProvider;
        /// <summary>
        /// Passed to every SpriteReferenceNode created for an icon.
        /// </summary>
        private readonly Game _game;

        /// <summary>
        /// Initialized to empty delegates so the handlers below can raise them without null checks.
        /// </summary>
        public event Action CollectClicked = () => { };
        public event Action CloseClicked = () => { };
        public event Action Displayed = () => { };

        #region [ Scene Nodes ]

        /// <summary>
        /// Root node that holds the popup's show and default states; the slots, amount text and
        /// buttons are looked up under it.
        /// </summary>
        public ControlNode _newMachinesPopup;

        public BitmapTextNode _txtMachinesAmount;


        /// <summary>
        /// Six slots with ids slotIcon_0 to slotIcon_5; SetMachineIcon finds its slot by id again
        /// instead of reading these fields.
        /// </summary>
        public ContainerNode _slotIcon_5;
        public ContainerNode _slotIcon_4;
        public ContainerNode _slotIcon_3;
        public ContainerNode _slotIcon_2;
        public ContainerNode _slotIcon_1;
        public ContainerNode _slotIcon_0;

        public Monosyne.Scene.V3.Widgets.ButtonNode _btnClose;
        public Monosyne.Scene.V3.Widgets.ButtonNode _btnCollect;

        /// <summary>
        /// Child of the collect button whose state machine selects the button label; the TxtBtn_
        /// methods post its events.
        /// </summary>
        public ControlNode _txtBtn;

        public BitmapTextNode _txtBtnPiggy;
        public BitmapTextNode _txtBtnLevelBoom;
        public BitmapTextNode _txtBtnClans;
        public BitmapTextNode _txtBtnAlbum;
        public BitmapTextNode _txtBtnBallinko;
        public BitmapTextNode _txtBtnClubPoints;
        public BitmapTextNode _txtBtnFreePiggy;
        public BitmapTextNode _txtBtnNewMachines;
        public BitmapTextNode _txtBtnDoubleXp;

        #endregion

        public LevelMapOpenMachinesPopup(
            ContainerNode node,
            IHierarchicContentManager contentManager,
            IGameIconProvider gameIconProvider,
            Game game) : base(node, contentManager)
        {
            _gameIconProvider = gameIconProvider;
            _game = game;
            _btnCollect.Clicked += HandleCollectClick;
            _btnClose.Clicked += HandleCloseClicked;

            // Each += above has its matching -= here, tied to the popup's owned disposables.
            AddOwnership(new DisposableSource(() =>
            {
                _btnCollect.Clicked -= HandleCollectClick;
                _btnClose.Clicked -= HandleCloseClicked;
            }));
        }

        private void HandleCloseClicked()
        {
            CloseClicked();
        }

        private void HandleCollectClick()
        {
            CollectClicked();
        }

        public void SetMachineIcon(GameModel gameModel, int number)
        {
            // The id is built from number; for example, 3 looks up slotIcon_3, and if no node has
            // that id the method returns without adding an icon.
            var slot = _newMachinesPopup.FindById<ContainerNode>($"slotIcon_{number}");

            if (slot == null)
                return;

            var sfs = _gameIconProvider.Get(gameModel);

            // Each call adds a new sprite node and removes nothing already in the slot, so two
            // calls for one slot leave two children.
            var node = new SpriteReferenceNode(_game);

            node.SpriteFrameSheetReference = sfs;
            slot.AddChild(node);
        }

        /// <summary>
        /// Show only posts the show state event; Displayed is raised separately from OnShow.
        /// </summary>
        public void Show()
        {
            NewMachinesPopup_Show();
        }

        /// <summary>
        /// Closes with Unit.Nothing because the popup's result type is Unit, the same as the back
        /// button.
        /// </summary>
        public void Hide()
        {
            DoClose(Unit.Nothing);
        }

        public void SetMachinesAmount(int quantity)
        {
            // The count is written as plain digits; for example, 4 displays as 4.
            _txtMachinesAmount.TextLineRenderer.Text = quantity.ToString();
        }

        /// <summary>
        /// Raises Displayed each time the base reports that the popup is shown.
        /// </summary>
        public override void OnShow()
        {
            Displayed();
        }

        protected override void OnBackButton()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Each of these methods passes a fixed event name to one node's state machine; the name is
        /// what the scene's state machine receives.
        /// </summary>
        public void NewMachinesPopup_Default()
        {
            _newMachinesPopup.PostStateMachineEvent(@"default");
        }

        public void NewMachinesPopup_Show()
        {
            _newMachinesPopup.PostStateMachineEvent(@"show");
        }

        /// <summary>
        /// These post hover, up and disabled states to the close button's state machine.
        /// </summary>
        public void BtnClose_NoSoundHover()
        {
            _btnClose.PostStateMachineEvent(@"noSoundHover");
        }

        public void BtnClose_YesSoundHover()
        {
            _btnClose.PostStateMachineEvent(@"yesSoundHover");
        }

        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent(@"up");
        }

        public void BtnClose_Dis()
        {
            _btnClose.PostStateMachineEvent(@"dis");
        }

        /// <summary>
        /// These post hover, show and up states to the collect button's state machine.
        /// </summary>
        public void BtnCollect_NoSoundHover()
        {
            _btnCollect.PostStateMachineEvent(@"noSoundHover");
        }

        public void BtnCollect_YesSoundHover()
        {
            _btnCollect.PostStateMachineEvent(@"yesSoundHover");
        }

        public void BtnCollect_Show()
        {
            _btnCollect.PostStateMachineEvent(@"show");
        }

        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent(@"up");
        }

        /// <summary>
        /// The TxtBtn_ methods pick which label the collect button shows by posting the matching
        /// event to txtBtn.
        /// </summary>
        public void TxtBtn_Piggy()
        {
            _txtBtn.PostStateMachineEvent(@"piggy");
        }

        public void TxtBtn_LevelBoom()
        {
            _txtBtn.PostStateMachineEvent(@"levelBoom");
        }

        public void TxtBtn_Clans()
        {
            _txtBtn.PostStateMachineEvent(@"clans");
        }

        public void TxtBtn_Album()
        {
            _txtBtn.PostStateMachineEvent(@"album");
        }

        public void TxtBtn_Ballinko()
        {
            _txtBtn.PostStateMachineEvent(@"ballinko");
        }

        public void TxtBtn_ClubPoints()
        {
            _txtBtn.PostStateMachineEvent(@"clubPoints");
        }

        public void TxtBtn_FreePiggy()
        {
            _txtBtn.PostStateMachineEvent(@"freePiggy");
        }

        public void TxtBtn_NewMachines()
        {
            _txtBtn.PostStateMachineEvent(@"newMachines");
        }

        public void TxtBtn_DoubleXp()
        {
            _txtBtn.PostStateMachineEvent(@"doubleXp");
        }

        /// <summary>
        /// Each lookup searches under a parent that was found just before it, so the order of these
        /// assignments matters.
        /// </summary>
        protected override void InitializeComponents()
        {
            _newMachinesPopup = _sceneObject.FindById<ControlNode>(@"newMachinesPopup");

            _txtMachinesAmount = _newMachinesPopup.FindById<BitmapTextNode>(@"txtMachinesAmount");




            _slotIcon_5 = _newMachinesPopup.FindById<ContainerNode>(@"slotIcon_5");
            _slotIcon_4 = _newMachinesPopup.FindById<ContainerNode>(@"slotIcon_4");
            _slotIcon_3 = _newMachinesPopup.FindById<ContainerNode>(@"slotIcon_3");
            _slotIcon_2 = _newMachinesPopup.FindById<ContainerNode>(@"slotIcon_2");
            _slotIcon_1 = _newMachinesPopup.FindById<ContainerNode>(@"slotIcon_1");
            _slotIcon_0 = _newMachinesPopup.FindById<ContainerNode>(@"slotIcon_0");

            _btnClose = _newMachinesPopup.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>(@"btnClose");

            _btnCollect = _newMachinesPopup.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>(@"btnCollect");

            // txtBtn is searched under the collect button, not under newMachinesPopup, so the
            // label nodes below belong to that button.
            _txtBtn = _btnCollect.FindById<ControlNode>(@"txtBtn");

            _txtBtnPiggy = _txtBtn.FindById<BitmapTextNode>(@"txtBtnPiggy");
            _txtBtnLevelBoom = _txtBtn.FindById<BitmapTextNode>(@"txtBtnLevelBoom");
            _txtBtnClans = _txtBtn.FindById<BitmapTextNode>(@"txtBtnClans");
            _txtBtnAlbum = _txtBtn.FindById<BitmapTextNode>(@"txtBtnAlbum");
            _txtBtnBallinko = _txtBtn.FindById<BitmapTextNode>(@"txtBtnBallinko");
            _txtBtnClubPoints = _txtBtn.FindById<BitmapTextNode>(@"txtBtnClubPoints");
            _txtBtnFreePiggy = _txtBtn.FindById<BitmapTextNode>(@"txtBtnFreePiggy");
            _txtBtnNewMachines = _txtBtn.FindById<BitmapTextNode>(@"txtBtnNewMachines");
            _txtBtnDoubleXp = _txtBtn.FindById<BitmapTextNode>(@"txtBtnDoubleXp");
            
            // Base initialization runs only after every field above has been assigned.
            base.InitializeComponents();
        }
    }
}
