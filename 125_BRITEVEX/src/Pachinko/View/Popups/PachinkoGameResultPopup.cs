/*
 * Fills and shows the standard pachinko win popup from a finished game model. SetData splits the
 * reward into green-ball and red-ball parts and writes counts and amounts into text nodes. It also
 * records whether any red ball dropped and whether the board is classic, and OnShow uses those two
 * flags to choose which state-machine event opens the popup, so SetData must run before OnShow.
 * The Collect button and the back button both raise the base CollectPressed event. The click
 * handler is attached in the constructor and removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Content;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.Pachinko.Service.Model;

namespace BRITEVEX.Pachinko.View.Popups
{
    [SceneResource("PachinkoWinPopups/scenePachinkoWinPopup@.object")]
    public class PachinkoGameResultPopup : PachinkoGameResultPopupBase
    {
        /// <summary>
        /// Both flags are written only by SetData and read only by OnShow; if OnShow runs first,
        /// both stay false and the yellow variant is chosen.
        /// </summary>
        private bool _hasRedBalls;
        private bool _isClassicBoard;

        #region UI Node fields

        public ControlNode _winPopup = null;
        public BitmapTextNode _txtRedWin = null;
        public BitmapTextNode _txtPlayWith = null;
        public BitmapTextNode _txtGreenWin = null;
        public BitmapTextNode _txtNumbersYellowBalls = null;
        public BitmapTextNode _txtNumbersRedBalls = null;
        public BitmapTextNode _txtYourTotalWinBig = null;
        public BitmapTextNode _txtNumbersGreenBalls = null;
        public BitmapTextNode _txtCollectAnim = null;
        public BitmapTextNode _txtTotalWin = null;
        public BitmapTextNode _txtCongratulationsBig = null;
        public ButtonNode _btnCollect = null;
        public ContainerNode _sKUsIconsPlace = null;
        public ContainerNode _containerAnimation = null;
        /// <summary>
        /// Holds every node with the id txtYourTotal, since FindAllById collects all matches rather
        /// than a single one.
        /// </summary>
        public IReadOnlyCollection<BitmapTextNode> _winPopuptxtYourTotal = null;
        public BitmapTextNode _txtCollect = null;

        #endregion


        public PachinkoGameResultPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Requires _btnCollect to be assigned before this body runs; otherwise the
            // subscription throws.
            _btnCollect.Clicked += DispatchCollectPressed;
        }

        public override void SetData(PachinkoGameModel model)
        {
            // Only dropped green balls count, and each one's value is its bucket's reward from
            // GetBucketCoinsReward with false as the second argument.
            var greenBallsValue = model.Balls.Where(ball => ball.Dropped && ball.Type == BallType.Green)
                .Select(ball => model.GetBucketCoinsReward(ball.BucketIndex, false)).ToArray();
            var redBallsCount = model.Balls.Count(ball => ball.Dropped && ball.Type == BallType.Red);

            var greenBallsTotal = greenBallsValue.Sum();

            _hasRedBalls = redBallsCount != 0;
            _isClassicBoard = model.BoardType == "pachinko-classic";

            SetGreenBallInfo(greenBallsValue.Length, greenBallsTotal);
            // The red amount is not summed per ball but derived as the remainder of the total.
            // With a total of 1,500 and green balls worth 200 and 300, green shows 500 and red
            // shows 1,000.
            SetRedBallInfo(redBallsCount, model.TotalCoinsReward - greenBallsTotal);
            SetYellowBallInfo(greenBallsValue.Length);
            SetTotalReward(model.TotalCoinsReward);
        }

        public override ContainerNode GetCoinsAnimationContainer => _containerAnimation;

        public override void SetSkuIcons(AbstractNode[] icons)
        {
            SetSkuIconsPositions(_sKUsIconsPlace, icons);
        }

        /// <summary>
        /// Left empty: this popup looks up no logo node, and the board type reaches OnShow through
        /// SetData instead.
        /// </summary>
        public override void SetLogo(string boardType)
        {
        }

        private void SetGreenBallInfo(int ballCount, double ballsValue)
        {
            // Counts are written as plain integers, while amounts go through
            // ToCommaSeparatedString.
            _txtNumbersGreenBalls.TextRenderer.Text = ballCount.ToString();
            _txtGreenWin.TextRenderer.Text = ballsValue.ToCommaSeparatedString();
        }

        private void SetRedBallInfo(int ballCount, double ballsValue)
        {
            _txtNumbersRedBalls.TextRenderer.Text = ballCount.ToString();
            _txtRedWin.TextRenderer.Text = ballsValue.ToCommaSeparatedString();
        }

        private void SetYellowBallInfo(int ballCount)
        {
            _txtNumbersYellowBalls.TextRenderer.Text = ballCount.ToString();
        }

        private void SetTotalReward(double amount)
        {
            _txtTotalWin.TextRenderer.Text = amount.ToCommaSeparatedString();
        }

        public override void OnShow()
        {
            // Any non-classic board shows the yellow variant whatever the red-ball count; only
            // classic boards choose between popups with and without red balls.
            if (!_isClassicBoard)
            {
                WinPopup_ShowYellowPopup();
            }
            else if (_hasRedBalls)
            {
                WinPopup_ShowPopup();
            }
            else
            {
                WinPopup_ShowNoRedPopup();
            }

            // The variant event is posted before the base show logic runs.
            base.OnShow();
        }

        protected override void OnBackButton()
        {
            DispatchCollectPressed();
        }

        protected override void Dispose(bool disposing)
        {
            // Removing the handler keeps a disposed popup from raising CollectPressed.
            _btnCollect.Clicked -= DispatchCollectPressed;
            base.Dispose(disposing);
        }

        public void WinPopup_ShowPopup()
        {
            _winPopup.PostStateMachineEvent("showPopup");
        }

        public void WinPopup_ShowNoRedPopup()
        {
            _winPopup.PostStateMachineEvent("showNoRedPopup");
        }

        public void WinPopup_ShowYellowPopup()
        {
            _winPopup.PostStateMachineEvent("showYellowPopup");
        }

        public void WinPopup_EmptyPopup()
        {
            _winPopup.PostStateMachineEvent("emptyPopup");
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

        protected override void InitializeComponents()
        {
            _winPopup = _sceneObject.FindById<ControlNode>("WinPopup");
            _txtRedWin = _winPopup.FindById<BitmapTextNode>("txtRedWin");
            _txtPlayWith = _winPopup.FindById<BitmapTextNode>("txtPlayWith");
            _txtGreenWin = _winPopup.FindById<BitmapTextNode>("txtGreenWin");
            _txtNumbersYellowBalls = _winPopup.FindById<BitmapTextNode>("txtNumbersYellowBalls");
            _txtNumbersRedBalls = _winPopup.FindById<BitmapTextNode>("txtNumbersRedBalls");
            _txtYourTotalWinBig = _winPopup.FindById<BitmapTextNode>("txtYourTotalWinBig");
            _txtNumbersGreenBalls = _winPopup.FindById<BitmapTextNode>("txtNumbersGreenBalls");
            _txtCollectAnim = _winPopup.FindById<BitmapTextNode>("txtCollectAnim");
            _txtTotalWin = _winPopup.FindById<BitmapTextNode>("txtTotalWin");
            _txtCongratulationsBig = _winPopup.FindById<BitmapTextNode>("txtCongratulationsBig");
            _btnCollect = _winPopup.FindById<ButtonNode>("btnCollect");
            _sKUsIconsPlace = _winPopup.FindById<ContainerNode>("SKUsIconsPlace");
            _containerAnimation = _winPopup.FindById<ContainerNode>("containerAnimation");
            // Every lookup above searches under _winPopup, so it must be found first; txtCollect
            // is searched under _btnCollect, which must be assigned before it.
            _winPopuptxtYourTotal = _winPopup.FindAllById<BitmapTextNode>("txtYourTotal");
            _txtCollect = _btnCollect.FindById<BitmapTextNode>("txtCollect");

            base.InitializeComponents();
        }
    }
}
