/*
 * Shows the end-of-bonus popup scene. On init it switches the pages node to the state for the win
 * type, writes the formula and total-win texts into every node with the given ids, runs an
 * optional custom action and presets the share checkbox. WaitForResult then hands the scene to
 * FinishPopupHidableHandler, whose task completes when the back button is clicked and yields
 * whether sharing was chosen.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.ModelView;
using NewMinigameEngine.Core;

namespace BRITEVEX.Machines.MiniGames.Common.Popups
{
    public class FinishPopupBase : SceneBase
    {
        private readonly string[] _formulaTextIds;
        private readonly string[] _totalWinIds;
        private readonly Action<SceneBase> _customInitAction;

        /// <summary>
        /// When false, the handler is built without the checkbox, and the result is always false.
        /// </summary>
        protected readonly bool _hasShare;
        /// <summary>
        /// Passed to the handler; when true, closing first plays the popup's hide state if the
        /// popup has one.
        /// </summary>
        private readonly bool _withHideBehaviour;

        protected readonly bool MachinePopupSharingEnabled;
        protected readonly string _backButtonId;
        protected readonly string _shareCheckBoxId;
        protected readonly WinType _pageState;

        private readonly string _formula;
        private readonly string _totalWin;
        private readonly string _scenePath;

        protected readonly bool IsHighlightShare;
        protected readonly bool Animate;


        
        public FinishPopupBase(string formula
            , string totalWin
            , string[] totalWinIdIds
            , string[] formulaTextIdIds
            , bool machinePopupSharingEnabled
            , WinType winType = WinType.None
            , string backButtonId = "btn_backToGame"
            , string shareCheckBoxId = "ckx_share"
            , string scenePath = "bonus/win/scene.object"
            , Action<SceneBase> customInitAction = null
            , bool hasShare = true
            , bool withHideBehaviour = false
            , bool isHighlightShare = false
            , bool animate = false
            )
        {
            // isHighlightShare (Game002) and animate (Game012) come from newer callers; what they do to the scene isn't
            // shown in the tree, so they are only kept for subclasses to read.
            IsHighlightShare = isHighlightShare;
            Animate = animate;
            _formulaTextIds = formulaTextIdIds;
            _totalWinIds = totalWinIdIds;
            _formula = formula;
            _totalWin = totalWin;

            MachinePopupSharingEnabled = machinePopupSharingEnabled;
            _pageState = winType;
            _backButtonId = backButtonId;
            _shareCheckBoxId = shareCheckBoxId;

            _scenePath = scenePath;
            _customInitAction = customInitAction;
            _hasShare = hasShare;
            _withHideBehaviour = withHideBehaviour;
        }

        protected override string ScenePath
        {
            get { return _scenePath; }
        }

        protected override void Init()
        {
            InitPageState();

            foreach (var item in _formulaTextIds)
            {
                // Every node carrying the id gets the text, so the same id may appear more than
                // once in the scene.
                Scene.FindAllById<AbstractNode>(item).ChangeText(_formula);
            }

            foreach (var item in _totalWinIds)
            {
                Scene.FindAllById<AbstractNode>(item).ChangeText(_totalWin);
            }

            // The custom action runs after the texts are set, so it can overwrite them. It runs
            // before the checkbox preset, so any Checked value it sets is replaced whenever a
            // share checkbox exists.
            if (_customInitAction != null)
            {
                _customInitAction(this);
            }

            // A scene without this checkbox is allowed here, and its absence only skips the
            // preset.
            var shareCheckbox = Scene.FindById<CheckBoxNode>(_shareCheckBoxId);

            if (shareCheckbox != null)
            {
                shareCheckbox.Checked = MachinePopupSharingEnabled;
            }
        }

        protected virtual void InitPageState()
        {
            // WinType.None, the default, matches no case and leaves the pages node in its current
            // state. The node with id pages must be a ControlNode, or the cast throws.
            switch (_pageState)
            {
                case WinType.SmallWin:
                    ((ControlNode)Scene.FindById<AbstractNode>("pages")).ToState("small_win");
                    break;
                case WinType.BigWin:
                    ((ControlNode)Scene.FindById<AbstractNode>("pages")).ToState("big_win");
                    break;
                case WinType.Lose:
                    ((ControlNode)Scene.FindById<AbstractNode>("pages")).ToState("lose");
                    break;
                case WinType.Win:
                    ((ControlNode)Scene.FindById<AbstractNode>("pages")).ToState("win");
                    break;
            }
        }

        /// <summary>
        /// Each call builds a new handler on the scene and subscribes it to the back button.
        /// </summary>
        virtual public Task<bool> WaitForResult()
        {
            var handler = _hasShare ?
                new FinishPopupHidableHandler(Scene, _backButtonId, _shareCheckBoxId, _withHideBehaviour)
                :  new FinishPopupHidableHandler(Scene, _backButtonId, _withHideBehaviour);

            return handler.Result;
        }

        /// <summary>
        /// Helpers for the win type argument: GetBigOrSmall(true) gives BigWin, and
        /// GetWinOrLose(false) gives Lose.
        /// </summary>
        public static WinType GetBigOrSmall(bool isBig)
        {
            return isBig ? WinType.BigWin : WinType.SmallWin;
        }

        public static WinType GetWinOrLose(bool isWin)
        {
            return isWin ? WinType.Win : WinType.Lose;
        }
    }
}
