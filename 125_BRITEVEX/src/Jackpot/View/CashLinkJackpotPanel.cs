/*
 * Drives the CashLink jackpot panel scene. InitializeComponents finds the panel and winner nodes,
 * and the public methods write pool amounts and a winner name into them and post state-machine
 * events. ChangeState sets the CashLink node's state. UpdatePools fills both amount texts and
 * shows at most one winner, the one whose jackpot matches the current one. ShowWinner and
 * HideWinner switch the winner display directly.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Jackpot.API.Model;
using TtfTextNode = Monosyne.Scene.V3.Widgets.TtfTextNode;

namespace BRITEVEX.Jackpot.View
{
    [SceneResource(@"Jackpot/CashLink/Panel/scene.object", ScreenConstructor.GpuScene, SceneVersion.Version3)]
    public class CashLinkJackpotPanel : UIControlV3
    {
        #region Constants

        private const string StatePattern = "cashlink_jackpot_{0}";

        #endregion

        #region Fields

        /// <summary>
        /// Wraps the winner node and its name text. Its type string is empty and is not consulted
        /// here, because UpdatePools does the matching itself.
        /// </summary>
        private readonly CashLinkWinnerElement _winnerElement;

        #endregion

        #region Scene Elements

        public ControlNode _cashLink;
        public ControlNode _cashLinkWinner;
        public MultilineBitmapTextNode _txt_cashlink_jackpot_1;
        public MultilineBitmapTextNode _txt_cashlink_jackpot_0;
        public TtfTextNode _txt_name;
        public BitmapTextNode _txtWinner;

        #endregion


        #region constructors

        public CashLinkJackpotPanel(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _winnerElement = new CashLinkWinnerElement(string.Empty, _cashLinkWinner, _txt_name);
        }

        #endregion
        
        #region public methods

        public void ChangeState(int stateIndex)
        {
            // Index 2 maps to default, and any other index becomes cashlink_jackpot_N. For
            // example, 0 posts cashlink_jackpot_0 and 1 posts cashlink_jackpot_1.
            string cashLinkState = stateIndex == 2 ? "default" : string.Format(StatePattern, stateIndex);
            _cashLink.PostStateMachineEvent(cashLinkState);
        }

        #endregion

        public void HideWinner()
        {
            CashLinkWinner_Default();
        }

        /// <summary>
        /// Writes the name straight into the text node and shows it, without going through
        /// _winnerElement.
        /// </summary>
        public void ShowWinner(JackpotWinnerModel winner)
        {
            _txt_name.TextLineRenderer.Text = winner.Name;
            CashLinkWinner_Show();
        }

        /// <summary>
        /// Requires at least two pools: pools[1] fills txt_cashlink_jackpot_1 and pools[0] fills
        /// txt_cashlink_jackpot_0.
        /// </summary>
        public void UpdatePools(JackpotPool[] pools, string currentJackpotName)
        {
            var bottomPool = pools[1].Prize;
            var topPool = pools[0].Prize;
            _txt_cashlink_jackpot_1.TextBlockRenderer.Text = bottomPool.ToCommaSeparatedString();
            _txt_cashlink_jackpot_0.TextBlockRenderer.Text = topPool.ToCommaSeparatedString();

            foreach (var pool in pools)
            {
                // Only the first winner whose jackpot name matches currentJackpotName, ignoring
                // case, is shown, because the method returns right after it. With no match, the
                // winner display is left as it was.
                if (pool.Winner != null && string.Equals(currentJackpotName, pool.Winner.JackpotName, StringComparison.OrdinalIgnoreCase))
                {
                    _winnerElement.SetWinner(pool.Winner);
                    return;
                }
            }
        }


        public void CashLink_Default()
        {
            _cashLink.PostStateMachineEvent("default");
        }

        public void CashLink_CashlinkJackpot1()
        {
            _cashLink.PostStateMachineEvent("cashlink_jackpot_1");
        }

        public void CashLink_CashlinkJackpot0()
        {
            _cashLink.PostStateMachineEvent("cashlink_jackpot_0");
        }

        public void CashLinkWinner_Default()
        {
            _cashLinkWinner.PostStateMachineEvent("default");
        }

        public void CashLinkWinner_Show()
        {
            _cashLinkWinner.PostStateMachineEvent("show");
        }


        /// <summary>
        /// _cashLink and _cashLinkWinner are found first because the remaining lookups search
        /// inside them.
        /// </summary>
        protected override void InitializeComponents()
        {
            _cashLink = _sceneObject.FindById<ControlNode>("CashLink");
            _cashLinkWinner = _sceneObject.FindById<ControlNode>("CashLinkWinner");
            _txt_cashlink_jackpot_1 = _cashLink.FindById<MultilineBitmapTextNode>("txt_cashlink_jackpot_1");
            _txt_cashlink_jackpot_0 = _cashLink.FindById<MultilineBitmapTextNode>("txt_cashlink_jackpot_0");
            _txt_name = _cashLinkWinner.FindById<TtfTextNode>("txt_name");
            _txtWinner = _cashLinkWinner.FindById<BitmapTextNode>("txtWinner");

            base.InitializeComponents();
        }
    }
}
