/*
 * Drives one tab button of a dropdown menu. The constructor forwards button clicks to TabClicked
 * and starts with the unread counter hidden. The button holds an active and an inactive name
 * label; after either setter, one label holds the name and the other is empty. SetCounter shows
 * the counter for positive counts, with text from WallUnreadCounterFormatter, and
 * HideMessageCounter hides it again. The ten name properties read the text of the per-tab labels
 * in the scene, letting callers take tab titles from the scene itself.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Drawing;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Input;
using Monosyne.Layouts;
using Monosyne.MVC;
using Monosyne.Providers;
using Monosyne.Renderers;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Shapes;
using SF.Common.UI;
using SF.Common.UI.Controls;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.ModelView.V4;
using SF.Common.UI.TouchHook;
using BRITEVEX.Shared.UserModel;
using BRITEVEX.Shared.UserRelations;
using BRITEVEX.Wall.Model.Stickers;
using BRITEVEX.Wall.PopupContents;
using System;
using System.Collections.Generic;
using Monosyne.Scene;

namespace BRITEVEX.Wall.Main.UI
{
    [SceneResource("Wall/MainVer2/sceneDropdownMenuItem.object")]
    public class WallTabItemView : UIControlV3, IWallTabItemView
    {
        #region Events

        public event Action Disposing = delegate { };
        public event Action TabClicked = delegate { };

        #endregion

        #region Fields

        public ButtonNode _dropdownMenuBtn;
        public LinearLayoutGroupNode _dropdownMenuBtnMessageCounter;
        public BitmapTextNode _btnNameInactiveTxt;
        public BitmapTextNode _btnNameActiveTxt;
        public IReadOnlyCollection<ContainerNode> _dropdownMenuBtntexts;
        public BitmapTextNode _tabCounterTxt;
        public BitmapTextNode _btnNameInactiveTxt_mascot;
        public BitmapTextNode _btnNameInactiveTxt_requests;
        public BitmapTextNode _btnNameInactiveTxt_bonuses;
        public BitmapTextNode _btnNameInactiveTxt_challenges;
        public BitmapTextNode _btnNameInactiveTxt_all;
        public BitmapTextNode _btnNameActiveTxt_mascot;
        public BitmapTextNode _btnNameActiveTxt_requests;
        public BitmapTextNode _btnNameActiveTxt_bonuses;
        public BitmapTextNode _btnNameActiveTxt_challenges;
        public BitmapTextNode _btnNameActiveTxt_all;

        #endregion

        #region Constructor

        public WallTabItemView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // Both lines use fields filled by InitializeComponents, which therefore has to have
            // run before the constructor body.
            _dropdownMenuBtn.Clicked += () => TabClicked();
            // The counter stays hidden until SetCounter is given a positive count.
            _dropdownMenuBtnMessageCounter.Hidden = true;
        }

        #endregion

        #region Public Methods

        public void SetActiveTabName(string tabName)
        {
            _btnNameActiveTxt.TextRenderer.Text = tabName;
            // Clearing the other label keeps only one name showing; calling SetTabInActiveName
            // later reverses this.
            _btnNameInactiveTxt.TextRenderer.Text = string.Empty;
        }

        public void SetTabInActiveName(string tabName)
        {
            _btnNameInactiveTxt.TextRenderer.Text = tabName;

            _btnNameActiveTxt.TextRenderer.Text = string.Empty;
        }

        public void SetCounter(int count)
        {
            // Zero or negative counts hide the badge, so 0 hides it and 4 shows it. The formatted
            // text is written even when the badge is hidden.
            _dropdownMenuBtnMessageCounter.Hidden = count <= 0;
            _tabCounterTxt.TextRenderer.Text = API.WallUnreadCounterFormatter.Format(count);
        }

        public void HideMessageCounter()
        {
            // Hides the badge without changing its text, so the last formatted count stays set.
            _dropdownMenuBtnMessageCounter.Hidden = true;
        }
        /// <summary>
        /// Exposes the view itself as an AbstractNode.
        /// </summary>
        public AbstractNode GetScene => this;

        /// <summary>
        /// Hands out the dropdown button as the element the touch hook ignores.
        /// </summary>
        public WidgetNode GetHookIgnoredObject => _dropdownMenuBtn;

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            // Raised before base disposal, so handlers still see a live view.
            Disposing();
            base.Dispose(disposing);
        }

        public void DropdownMenuBtn_Up()
        {
            // Sends the button's state machine the "up" event.
            _dropdownMenuBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // All lookups start from the scene object, _dropdownMenuBtn or nodes found under it,
            // so the button must be found first.
            _dropdownMenuBtn = _sceneObject.FindById<ButtonNode>("dropdownMenuBtn");
            _dropdownMenuBtnMessageCounter = _dropdownMenuBtn.FindById<LinearLayoutGroupNode>("dropdownMenuBtnMessageCounter");
            _btnNameInactiveTxt = _dropdownMenuBtn.FindById<BitmapTextNode>("btnNameInactiveTxt");
            _btnNameActiveTxt = _dropdownMenuBtn.FindById<BitmapTextNode>("btnNameActiveTxt");
            // FindAllById returns each container with id texts under the button, and the inactive
            // labels below are searched across that whole collection.
            _dropdownMenuBtntexts = _dropdownMenuBtn.FindAllById<ContainerNode>("texts");
            _tabCounterTxt = _dropdownMenuBtnMessageCounter.FindById<BitmapTextNode>("tabCounterTxt");
            _btnNameInactiveTxt_mascot = _dropdownMenuBtntexts.FindById<BitmapTextNode>("btnNameInactiveTxt_mascot");
            _btnNameInactiveTxt_requests = _dropdownMenuBtntexts.FindById<BitmapTextNode>("btnNameInactiveTxt_requests");
            _btnNameInactiveTxt_bonuses = _dropdownMenuBtntexts.FindById<BitmapTextNode>("btnNameInactiveTxt_bonuses");
            _btnNameInactiveTxt_challenges = _dropdownMenuBtntexts.FindById<BitmapTextNode>("btnNameInactiveTxt_challenges");
            _btnNameInactiveTxt_all = _dropdownMenuBtntexts.FindById<BitmapTextNode>("btnNameInactiveTxt_all");
            // The active labels are looked up from the scene root rather than from the texts
            // collection.
            _btnNameActiveTxt_mascot = _sceneObject.FindById<BitmapTextNode>("btnNameActiveTxt_mascot");
            _btnNameActiveTxt_requests = _sceneObject.FindById<BitmapTextNode>("btnNameActiveTxt_requests");
            _btnNameActiveTxt_bonuses = _sceneObject.FindById<BitmapTextNode>("btnNameActiveTxt_bonuses");
            _btnNameActiveTxt_challenges = _sceneObject.FindById<BitmapTextNode>("btnNameActiveTxt_challenges");
            _btnNameActiveTxt_all = _sceneObject.FindById<BitmapTextNode>("btnNameActiveTxt_all");
            base.InitializeComponents();
        }

        /// <summary>
        /// Each property below reads its label's visual text on every access, so it returns
        /// whatever the loaded scene currently shows for that tab.
        /// </summary>
        public string BtnNameInactiveTxtMascotText
        {
            get
            {
                return _btnNameInactiveTxt_mascot.GetVisualText();
            }
        }
        public string BtnNameInactiveTxtRequestsText
        {
            get
            {
                return _btnNameInactiveTxt_requests.GetVisualText();
            }
        }
        public string BtnNameInactiveTxtBonusesText
        {
            get
            {
                return _btnNameInactiveTxt_bonuses.GetVisualText();
            }
        }
        public string BtnNameInactiveTxtChallengesText
        {
            get
            {
                return _btnNameInactiveTxt_challenges.GetVisualText();
            }
        }
        public string BtnNameInactiveTxtAllText
        {
            get
            {
                return _btnNameInactiveTxt_all.GetVisualText();
            }
        }

        /// <summary>
        /// The active counterparts read the labels that were found from the scene root.
        /// </summary>
        public string BtnNameActiveTxtMascotText
        {
            get
            {
                return _btnNameActiveTxt_mascot.GetVisualText();
            }
        }
        public string BtnNameActiveTxtRequestsText
        {
            get
            {
                return _btnNameActiveTxt_requests.GetVisualText();
            }
        }
        public string BtnNameActiveTxtBonusesText
        {
            get
            {
                return _btnNameActiveTxt_bonuses.GetVisualText();
            }
        }
        public string BtnNameActiveTxtChallengesText
        {
            get
            {
                return _btnNameActiveTxt_challenges.GetVisualText();
            }
        }
        public string BtnNameActiveTxtAllText
        {
            get
            {
                return _btnNameActiveTxt_all.GetVisualText();
            }
        }
        #endregion
    }
}
