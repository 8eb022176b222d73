/*
 * Shows a greeting header with the player's name in a scroll list item and keeps it in step with a
 * HelloViewModel. SetData binds the view to a model and subscribes to UserInfoChanged. Each time
 * the event is raised, UpdateDataModel writes the values into the model and redraws. Drawing
 * strips disallowed characters from the name and switches the header to its named state.
 */
using System;
using System.Text.RegularExpressions;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.PlayerProfile.UiCommon.Views;

namespace BRITEVEX.PlayerProfile.View
{
    [SceneResource("PlayersProfile/Popup/sceneHead.object")]
    public class HelloItemScrollView : ScrollItemNode, IDataView<HelloViewModel>, IScrollItem, IProfileUserNameChangedView
    {
        // Fields
        private HelloViewModel _model;

        // Constants
        private static readonly string AllowedSymbolsForCreating = "[^A-Za-z0-9-_\\s!#$&%'()*\\+,-\\.:;<=>?@\\[|\\]\\^`\\{}~\"]";

        // Nodes
        public ControlNode _header;
        public BitmapTextNode _txtUserName;
        public BitmapTextNode _txtHelloName;

        // Constructors
        public HelloItemScrollView(AbstractNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
        }

        // Methods
        public void UpdateDataModel(string userName, bool isUserInClan)
        {
            // This handler is what stores the clan flag on the model, since SetUserInfo assigns
            // only UserName before raising the event.
            _model.UserName = userName;
            _model.IsUserInClan = isUserInClan;
            UpdateViewName();
        }

        /// <summary>
        /// Drops the subscription to the previous model and subscribes to the given one.
        /// </summary>
        public void SetData(HelloViewModel model, int tag)
        {
            // Unsubscribing first stops a reused item from reacting to a model it no longer shows;
            // a null model passed in throws at the subscribe step.
            if (_model != null)
                _model.UserInfoChanged -= UpdateDataModel;
            _model = model;
            _model.UserInfoChanged += UpdateDataModel;
            UpdateViewName();
        }

        private void UpdateViewName()
        {
            // A null name renders as empty text, and the header still receives the "name" event,
            // not "noname".
            var userName = string.Empty;
            if (_model.UserName != null)
            {
                userName = Regex.Replace(_model.UserName, AllowedSymbolsForCreating, string.Empty);
            }

            Header_Name();
            _txtUserName.TextRenderer.Text = userName;
        }

        public void Header_Name()
        {
            _header.PostStateMachineEvent("name");
        }

        public void Header_Noname()
        {
            _header.PostStateMachineEvent("noname");
        }

        protected override void InitializeComponents()
        {
            _header = _sceneObject.FindById<ControlNode>("header");
            _txtUserName = _header.FindById<BitmapTextNode>("txtUserName");
            _txtHelloName = _header.FindById<BitmapTextNode>("txtHelloName");
            base.InitializeComponents();
        }
    }
}
