/*
 * Popup view, loaded from a scene resource, that presents a new level map feature and its reward.
 * InitializeComponents looks the named nodes up by id. The constructor turns collect and close
 * button clicks into the public CollectClicked and CloseClicked events, next to Displayed on show
 * and Disposing on dispose. All visual changes go through the nodes' state machines: the helper
 * methods post fixed event names, while SetContentState and SetText take ids from the caller.
 * Closing through Hide or the back button finishes the popup with Unit.Nothing.
 */
namespace BRITEVEX.LevelMap.NewFeature.View
{
    using System;
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Events;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;
    using BRITEVEX.LevelMap.NewFeature.Contract;
    using BRITEVEX.Presenters.Presenter;

    /// <summary>
    /// Every id used in InitializeComponents is looked up in the scene loaded from this resource.
    /// </summary>
    [SceneResource("LevelMap/Popups/NewFeature/sceneNewFeature@.object", ScreenConstructor.NodeAndContentManager, SceneVersion.V3)]
    public class LevelMapNewFeaturePopupView : PopupV3<Unit>, ILevelMapNewFeatureView, ILevelMapNewFeatureRewardCustomizable
    {
        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check even when
        /// nothing has subscribed.
        /// </summary>
        public event Action Displayed = () =>
        {
        };

        public event Action CollectClicked = () =>
        {
        };

        public event Action CloseClicked = () =>
        {
        };

        public event Action Disposing = () =>
        {
        };

#pragma warning disable CS1591

        public ControlNode _newFeaturePopup;
        public ControlNode _rewardsContainer;
        public ButtonNode  _btnClose;
        public ButtonNode  _btnCollect;

        #region Language text

        #region Rewards list

        /// <summary>
        /// Reward text nodes, all searched inside _rewardsContainer.
        /// </summary>
        public BitmapTextNode _txt_1_Piggy;
        public BitmapTextNode _txt_1_LevelBoom;
        public BitmapTextNode _txt_1_Clans;
        public BitmapTextNode _txt_1_Album;
        public BitmapTextNode _txt_1_Ballinko;
        public BitmapTextNode _txt_1_ClubPoints;
        public BitmapTextNode _txt_1_FreePiggy;
        public BitmapTextNode _txt_1_DoubleXp;

        public BitmapTextNode _txt_0_Piggy;
        public BitmapTextNode _txt_0_LevelBoom;
        public BitmapTextNode _txt_0_Clans;
        public BitmapTextNode _txt_0_Album;
        public BitmapTextNode _txt_0_Ballinko;
        public BitmapTextNode _txt_0_ClubPoints;
        public BitmapTextNode _txt_0_FreePiggy;
        public BitmapTextNode _txt_0_DoubleXp;

        public BitmapTextNode _txtTitlePiggy;
        public BitmapTextNode _txtTitleLevelBoom;
        public BitmapTextNode _txtTitleClans;
        public BitmapTextNode _txtTitleAlbum;
        public BitmapTextNode _txtTitleBallinko;
        public BitmapTextNode _txtTitleClubPoints;
        public BitmapTextNode _txtTitleDoubleXp;

        public BitmapTextNode _txtClubPoints;
        public BitmapTextNode _amountClubPoints;
        #endregion

        #region Btn collect

        /// <summary>
        /// Container inside _btnCollect whose state machine picks the label; the txtBtn text nodes
        /// below are searched inside it.
        /// </summary>
        public ControlNode    _txtBtn;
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

        #endregion

        /// <summary>
        /// The body uses _btnCollect and _btnClose, so InitializeComponents must already have
        /// assigned them when it runs. The ownership callback removes the same two handlers when
        /// the owned source is disposed.
        /// </summary>
        public LevelMapNewFeaturePopupView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _btnCollect.Clicked += OnCollectClicked;
            _btnClose.Clicked += OnCloseClicked;
            AddOwnership(new Monosyne.MVC.DisposableSource(() =>
                                                             {
                                                                 _btnCollect.Clicked -= OnCollectClicked;
                                                                 _btnClose.Clicked -= OnCloseClicked;
                                                             }));
        }

        /// <summary>
        /// Sends "default" before "show", so the show event follows the reset event.
        /// </summary>
        public void Show()
        {
            NewFeaturePopup_Default();
            NewFeaturePopup_Show();
        }

        /// <summary>
        /// Same close path as the back button.
        /// </summary>
        public void Hide()
        {
            DoClose(Unit.Nothing);
        }


        /// <summary>
        /// Raises Displayed whenever the base popup calls OnShow.
        /// </summary>
        public override void OnShow()
        {
            Displayed.Invoke();
        }

        /// <summary>
        /// Sends whatever state id the caller chooses to the rewards container, unlike the
        /// RewardsContainer helpers with their fixed names.
        /// </summary>
        public void SetContentState(string stateId)
        {
            _rewardsContainer.StateMachine.SendEvent(new ParamEvent<string>(stateId));
        }

        /// <summary>
        /// Every element but the last names a ContainerNode, found one level at a time starting
        /// from _newFeaturePopup; the last names the text node inside the container reached. For
        /// {"rewardsContainer", "txtClubPoints"} it finds rewardsContainer, then txtClubPoints
        /// inside it; a one-element array skips the loop and searches _newFeaturePopup directly. A
        /// failed lookup throws ArgumentException naming the missing id and the container searched;
        /// an empty array fails on index -1.
        /// </summary>
        public void SetText(string[] textFullId, string text)
        {
            ContainerNode target = _newFeaturePopup;
            for (var i = 0; i < textFullId.Length - 1; i++)
            {
                // Kept before target is replaced so the error message can name the container that
                // was searched.
                var cur = target.Id;
                target = target.FindById<ContainerNode>(textFullId[i]);

                if (target == null)
                {
                    throw new ArgumentException("FAILED to find ContainerNode by id \"" + textFullId[i] + "\" in container with id \"" + cur + "\"");
                }
            }

            var field = target.FindById<BitmapTextNode>(textFullId[textFullId.Length - 1]);
            if (field == null)
            {
                throw new ArgumentException("FAILED to find BitmapTextNode by id \"" + textFullId[textFullId.Length - 1] + "\" in container with id \"" + target.Id + "\"");
            }

            field.TextRenderer.Text = text;
        }

        protected override void OnBackButton()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Disposing is raised only when disposing is true, and before base.Dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Posts to the whole popup; Show calls this and NewFeaturePopup_Show in that order.
        /// </summary>
        public void NewFeaturePopup_Default()
        {
            _newFeaturePopup.PostStateMachineEvent("default");
        }

        public void NewFeaturePopup_Show()
        {
            _newFeaturePopup.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Each RewardsContainer helper posts one fixed state name; the eight helpers match the
        /// eight txt_0 and txt_1 text pairs.
        /// </summary>
        public void RewardsContainer_Piggy()
        {
            _rewardsContainer.PostStateMachineEvent("piggy");
        }

        public void RewardsContainer_LevelBoom()
        {
            _rewardsContainer.PostStateMachineEvent("levelBoom");
        }

        public void RewardsContainer_Clans()
        {
            _rewardsContainer.PostStateMachineEvent("clans");
        }

        public void RewardsContainer_Album()
        {
            _rewardsContainer.PostStateMachineEvent("album");
        }

        public void RewardsContainer_Ballinko()
        {
            _rewardsContainer.PostStateMachineEvent("ballinko");
        }

        public void RewardsContainer_ClubPoints()
        {
            _rewardsContainer.PostStateMachineEvent("clubPoints");
        }

        public void RewardsContainer_FreePiggy()
        {
            _rewardsContainer.PostStateMachineEvent("freePiggy");
        }

        public void RewardsContainer_DoubleXp()
        {
            _rewardsContainer.PostStateMachineEvent("doubleXp");
        }

        /// <summary>
        /// The two buttons get separate state events: only the close button has "dis", only the
        /// collect button has "show".
        /// </summary>
        public void BtnClose_NoSoundHover()
        {
            _btnClose.PostStateMachineEvent("noSoundHover");
        }

        public void BtnClose_YesSoundHover()
        {
            _btnClose.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }

        public void BtnClose_Dis()
        {
            _btnClose.PostStateMachineEvent("dis");
        }

        public void BtnCollect_NoSoundHover()
        {
            _btnCollect.PostStateMachineEvent("noSoundHover");
        }

        public void BtnCollect_YesSoundHover()
        {
            _btnCollect.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnCollect_Show()
        {
            _btnCollect.PostStateMachineEvent("show");
        }

        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Label states for the collect button: nine helpers, one more than the reward helpers, as
        /// newMachines has no rewards-container counterpart.
        /// </summary>
        public void TxtBtn_Piggy()
        {
            _txtBtn.PostStateMachineEvent("piggy");
        }

        public void TxtBtn_LevelBoom()
        {
            _txtBtn.PostStateMachineEvent("levelBoom");
        }

        public void TxtBtn_Clans()
        {
            _txtBtn.PostStateMachineEvent("clans");
        }

        public void TxtBtn_Album()
        {
            _txtBtn.PostStateMachineEvent("album");
        }

        public void TxtBtn_Ballinko()
        {
            _txtBtn.PostStateMachineEvent("ballinko");
        }

        public void TxtBtn_ClubPoints()
        {
            _txtBtn.PostStateMachineEvent("clubPoints");
        }

        public void TxtBtn_FreePiggy()
        {
            _txtBtn.PostStateMachineEvent("freePiggy");
        }

        public void TxtBtn_NewMachines()
        {
            _txtBtn.PostStateMachineEvent("newMachines");
        }

        public void TxtBtn_DoubleXp()
        {
            _txtBtn.PostStateMachineEvent("doubleXp");
        }

        /// <summary>
        /// Order matters because each lookup searches a node found earlier: newFeaturePopup from
        /// the scene object, then rewardsContainer and both buttons inside it, the reward texts
        /// inside rewardsContainer, txtBtn inside btnCollect and its labels inside txtBtn.
        /// base.InitializeComponents runs only after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _newFeaturePopup = _sceneObject.FindById<ControlNode>("newFeaturePopup");
            _rewardsContainer = _newFeaturePopup.FindById<ControlNode>("rewardsContainer");
            _btnClose = _newFeaturePopup.FindById<ButtonNode>("btnClose");
            _btnCollect = _newFeaturePopup.FindById<ButtonNode>("btnCollect");
            _txt_1_Piggy = _rewardsContainer.FindById<BitmapTextNode>("txt_1_Piggy");
            _txt_1_LevelBoom = _rewardsContainer.FindById<BitmapTextNode>("txt_1_LevelBoom");
            _txt_1_Clans = _rewardsContainer.FindById<BitmapTextNode>("txt_1_Clans");
            _txt_1_Album = _rewardsContainer.FindById<BitmapTextNode>("txt_1_Album");
            _txt_1_Ballinko = _rewardsContainer.FindById<BitmapTextNode>("txt_1_Ballinko");
            _txt_1_ClubPoints = _rewardsContainer.FindById<BitmapTextNode>("txt_1_ClubPoints");
            _txt_1_FreePiggy = _rewardsContainer.FindById<BitmapTextNode>("txt_1_FreePiggy");
            _txt_1_DoubleXp = _rewardsContainer.FindById<BitmapTextNode>("txt_1_DoubleXp");
            _txt_0_Piggy = _rewardsContainer.FindById<BitmapTextNode>("txt_0_Piggy");
            _txt_0_LevelBoom = _rewardsContainer.FindById<BitmapTextNode>("txt_0_LevelBoom");
            _txt_0_Clans = _rewardsContainer.FindById<BitmapTextNode>("txt_0_Clans");
            _txt_0_Album = _rewardsContainer.FindById<BitmapTextNode>("txt_0_Album");
            _txt_0_Ballinko = _rewardsContainer.FindById<BitmapTextNode>("txt_0_Ballinko");
            _txt_0_ClubPoints = _rewardsContainer.FindById<BitmapTextNode>("txt_0_ClubPoints");
            _txt_0_FreePiggy = _rewardsContainer.FindById<BitmapTextNode>("txt_0_FreePiggy");
            _txt_0_DoubleXp = _rewardsContainer.FindById<BitmapTextNode>("txt_0_DoubleXp");
            _txtTitlePiggy = _rewardsContainer.FindById<BitmapTextNode>("txtTitlePiggy");
            _txtTitleLevelBoom = _rewardsContainer.FindById<BitmapTextNode>("txtTitleLevelBoom");
            _txtTitleClans = _rewardsContainer.FindById<BitmapTextNode>("txtTitleClans");
            _txtTitleAlbum = _rewardsContainer.FindById<BitmapTextNode>("txtTitleAlbum");
            _txtTitleBallinko = _rewardsContainer.FindById<BitmapTextNode>("txtTitleBallinko");
            _txtTitleClubPoints = _rewardsContainer.FindById<BitmapTextNode>("txtTitleClubPoints");
            _txtTitleDoubleXp = _rewardsContainer.FindById<BitmapTextNode>("txtTitleDoubleXp");
            _txtClubPoints = _rewardsContainer.FindById<BitmapTextNode>("txtClubPoints");
            _amountClubPoints = _rewardsContainer.FindById<BitmapTextNode>("amountClubPoints");
            // Searched under the collect button, not under the rewards container.
            _txtBtn = _btnCollect.FindById<ControlNode>("txtBtn");
            _txtBtnPiggy = _txtBtn.FindById<BitmapTextNode>("txtBtnPiggy");
            _txtBtnLevelBoom = _txtBtn.FindById<BitmapTextNode>("txtBtnLevelBoom");
            _txtBtnClans = _txtBtn.FindById<BitmapTextNode>("txtBtnClans");
            _txtBtnAlbum = _txtBtn.FindById<BitmapTextNode>("txtBtnAlbum");
            _txtBtnBallinko = _txtBtn.FindById<BitmapTextNode>("txtBtnBallinko");
            _txtBtnClubPoints = _txtBtn.FindById<BitmapTextNode>("txtBtnClubPoints");
            _txtBtnFreePiggy = _txtBtn.FindById<BitmapTextNode>("txtBtnFreePiggy");
            _txtBtnNewMachines = _txtBtn.FindById<BitmapTextNode>("txtBtnNewMachines");
            _txtBtnDoubleXp = _txtBtn.FindById<BitmapTextNode>("txtBtnDoubleXp");
            base.InitializeComponents();
        }

        /// <summary>
        /// Named handlers rather than lambdas, so the constructor's cleanup callback can remove the
        /// same delegates.
        /// </summary>
        private void OnCollectClicked()
        {
            CollectClicked();
        }

        private void OnCloseClicked()
        {
            CloseClicked();
        }
    }
}
