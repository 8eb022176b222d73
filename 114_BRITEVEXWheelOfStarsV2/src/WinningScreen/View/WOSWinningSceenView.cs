/*
 * Popup view for the winning screen, bound to a scene resource, that turns presenter calls into
 * text updates, icon nodes and state machine events. InitializeComponents finds the named scene
 * nodes by id. The constructor wires the collect button so that a click logs analytics and then
 * raises CollectClicked. Each of the two icon slots has a card holder for URL images and a machine
 * icon holder for supplied nodes. Both setters clear the holder before adding the new child.
 */
using System;
using System.Linq;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Contracts.Sounds.Attributes;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Analytics;

namespace BRITEVEX.WheelOfStarsV2.WinningScreen.View
{
    /// <summary>
    /// The public node fields mirror scene ids and are assigned by InitializeComponents.
    /// </summary>
    [SceneResource("WheelOfStarsVer2/Popup/WinningScreen/sceneWinningScreenPopup@.object")]
    public class WOSWinningSceenView : PopupV3<bool>, IWOSWinningScreenView
    {
        private readonly WebImageLoader _loader;
        private readonly IWinningScreenAnalytics _analytics;

        /// <summary>
        /// The event starts with an empty handler, so Invoke works even when no presenter has
        /// subscribed.
        /// </summary>
        public event Action CollectClicked = () => { };

        public ControlNode _prize;
        public ButtonNode _collectBtn;
        public ContainerNode _coinsBounds;
        public ControlNode _sfxTransition;
        public ControlNode _sfxCelebrating;
        public ControlNode _sfxConfetti;
        public BitmapTextNode _winTxt;
        public BitmapTextNode _winningLine1Txt;
        public ControlNode _prizeCount;
        public ControlNode _txt;
        public BitmapTextNode _winningLine2Txt;
        public ControlNode _icon0;
        public ControlNode _icon1;
        public ContainerNode _icon0cardHolder;
        public ContainerNode _icon1cardHolder;
        public ContainerNode _icon0machineIconHolder;
        public ContainerNode _icon1machineIconHolder;
        public ControlNode _icon0gameManiaIcon;
        public ControlNode _icon1gameManiaIcon;

        /// <summary>
        /// The presenter passes this node as the target of the coin fly animation.
        /// </summary>
        public ContainerNode CoinsBounds => _coinsBounds;

        public WOSWinningSceenView(ContainerNode node, IHierarchicContentManager contentManager,
            IWinningScreenAnalytics analytics, WebImageLoader loader) : base(node, contentManager)
        {
            _analytics = analytics;
            _loader = loader;
            _collectBtn.Clicked += () =>
            {
                // Analytics are logged before subscribers run, so the click is recorded even if a
                // handler throws.
                _analytics.LogCollectButtonClicked();
                CollectClicked.Invoke();
            };
        }
        
        public void SetCoinsAmount(double coinsAmount)
        {
            _winTxt.TextLineRenderer.Text = coinsAmount.ToCommaSeparatedString();
            // Puts the prize panel in its no-card state. The presenter calls SetPrizesCount next,
            // which switches it to withCard when there are extra rewards.
            Prize_WithoutCard();
        }

        public void SetPrizesCount(int count)
        {
            // Any count above one uses the two-prize layout. For example, a count of 3 reaches the
            // default branch and posts twoPrizes.
            switch (count)
            {
                case 0:
                    Prize_WithoutCard();
                    break;
                case 1:
                    Prize_WithCard();
                    PrizeCount_OnePrize();
                    break;
                default:
                    Prize_WithCard();
                    PrizeCount_TwoPrizes();
                    break;
            }
        }
        
        public void SetDynamicIcon(string url, int iconNumber)
        {
            // Any iconNumber other than 0 targets slot 1, both here and in the state event chosen
            // below.
            var holder = iconNumber == 0 ? _icon0cardHolder : _icon1cardHolder;

            if (iconNumber == 0)
            {
                // Posting defaultIcons resets the slot away from a machine-icon state before the
                // URL image is added.
                Icon0_DefaultIcons();
            }
            else
            {
                Icon1_DefaultIcons();
            }

            // Clearing with CascadeDispose disposes any image or machine node shown earlier in
            // this holder.
            Clear(holder);

            var imageNode = new WebImageCachedNode(Game, _loader, true);
            // LoadAsync is not awaited, so the node is added to the holder before its image has
            // loaded.
            imageNode.LoadAsync(url, nameof(WOSWinningSceenView));
            holder.AddChild(imageNode);
        }

        public void SetGameManiaIcon(AbstractNode node, int iconNumber)
        {
            var holder = iconNumber == 0 ? _icon0machineIconHolder : _icon1machineIconHolder;

            // Resets the game-mania marker to its default state and moves the slot to its
            // machine-icon state before the supplied node is placed.
            if (iconNumber == 0)
            {
                Icon0gameManiaIcon_Default();
                Icon0_MachineIcons();
            }
            else
            {
                Icon1gameManiaIcon_Default();
                Icon1_MachineIcons();
            }

            Clear(holder);
            // Clear disposes previous children, so a node placed here is disposed the next time
            // this slot is cleared.
            holder.AddChild(node);
        }

        public void DisableCollect()
        {
            CollectBtn_Disable();
        }

        private static void Clear(ContainerNode node)
        {
            // ToList takes a snapshot, so removing children does not alter the collection being
            // looped over.
            foreach (var child in node.Children.ToList())
            {
                node.RemoveChild(child, ComponentRemoveMode.CascadeDispose);
            }
        }
        
        /// <summary>
        /// The override has no body and does not call the base, so the back button does nothing and
        /// the popup closes only through collect.
        /// </summary>
        protected override void OnBackButton()
        {
        }
        
#region State Machine

        /// <summary>
        /// Each method in this region posts one named event to a scene node's state machine, and
        /// the names must match those defined in the scene resource.
        /// </summary>
        public void Prize_WithoutCard()
        {
            _prize.PostStateMachineEvent("withoutCard");
        }
        
        public void Prize_WithCard()
        {
            _prize.PostStateMachineEvent("withCard");
        }

        public void PrizeCount_OnePrize()
        {
            _prizeCount.PostStateMachineEvent("onePrize");
        }

        public void PrizeCount_TwoPrizes()
        {
            _prizeCount.PostStateMachineEvent("twoPrizes");
        }

        public void Icon0_DefaultIcons()
        {
            _icon0.PostStateMachineEvent("defaultIcons");
        }

        public void Icon0_MachineIcons()
        {
            _icon0.PostStateMachineEvent("machineIcons");
        }

        public void Icon0gameManiaIcon_Default()
        {
            _icon0gameManiaIcon.PostStateMachineEvent("default");
        }

        public void Icon0gameManiaIcon_ShowGameManiaIcon()
        {
            _icon0gameManiaIcon.PostStateMachineEvent("showGameManiaIcon");
        }

        public void Icon1_DefaultIcons()
        {
            _icon1.PostStateMachineEvent("defaultIcons");
        }

        public void Icon1_MachineIcons()
        {
            _icon1.PostStateMachineEvent("machineIcons");
        }

        public void Icon1gameManiaIcon_Default()
        {
            _icon1gameManiaIcon.PostStateMachineEvent("default");
        }

        public void Icon1gameManiaIcon_ShowGameManiaIcon()
        {
            _icon1gameManiaIcon.PostStateMachineEvent("showGameManiaIcon");
        }

        public void Txt_Default()
        {
            _txt.PostStateMachineEvent("default");
        }

        public void Txt_Show()
        {
            _txt.PostStateMachineEvent("show");
        }

        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }

        public void CollectBtn_Disable()
        {
            _collectBtn.PostStateMachineEvent("disable");
        }

        public void SfxTransition_Off()
        {
            _sfxTransition.PostStateMachineEvent("off");
        }

        public void SfxTransition_PlayTransition()
        {
            _sfxTransition.PostStateMachineEvent("playTransition");
        }

        public void SfxCelebrating_Off()
        {
            _sfxCelebrating.PostStateMachineEvent("off");
        }

        public void SfxCelebrating_PlayCelebration()
        {
            _sfxCelebrating.PostStateMachineEvent("playCelebration");
        }

        public void SfxConfetti_Off()
        {
            _sfxConfetti.PostStateMachineEvent("off");
        }

        public void SfxConfetti_PlayConfetti()
        {
            _sfxConfetti.PostStateMachineEvent("playConfetti");
        }

#endregion

#region SceneObjectBinding

        /// <summary>
        /// Nodes are looked up as a tree. The text nodes and _prizeCount are found under _prize,
        /// _winningLine2Txt under the collect button, and the holders under _icon0 or _icon1, so
        /// each parent must be found before its children. Both icon slots reuse the same child ids,
        /// which is why each lookup goes through its own parent.
        /// </summary>
        protected override void InitializeComponents()
        {
            // @section CodeSection_b66c3d5ead17428fa648994bd0668317 begin
            _prize = _sceneObject.FindById<ControlNode>("prize");
            _collectBtn = _sceneObject.FindById<ButtonNode>("collectBtn");
            _coinsBounds = _sceneObject.FindById<ContainerNode>("CoinsBounds");
            _sfxTransition = _sceneObject.FindById<ControlNode>("sfxTransition");
            _sfxCelebrating = _sceneObject.FindById<ControlNode>("sfxCelebrating");
            _sfxConfetti = _sceneObject.FindById<ControlNode>("sfxConfetti");
            _winTxt = _prize.FindById<BitmapTextNode>("winTxt");
            _winningLine1Txt = _prize.FindById<BitmapTextNode>("winningLine1Txt");
            _prizeCount = _prize.FindById<ControlNode>("prizeCount");
            _txt = _prize.FindById<ControlNode>("txt");
            _winningLine2Txt = _collectBtn.FindById<BitmapTextNode>("winningLine2Txt");
            _icon0 = _prizeCount.FindById<ControlNode>("icon0");
            _icon1 = _prizeCount.FindById<ControlNode>("icon1");
            _icon0cardHolder = _icon0.FindById<ContainerNode>("cardHolder");
            _icon1cardHolder = _icon1.FindById<ContainerNode>("cardHolder");
            _icon0machineIconHolder = _icon0.FindById<ContainerNode>("machineIconHolder");
            _icon1machineIconHolder = _icon1.FindById<ContainerNode>("machineIconHolder");
            _icon0gameManiaIcon = _icon0.FindById<ControlNode>("gameManiaIcon");
            _icon1gameManiaIcon = _icon1.FindById<ControlNode>("gameManiaIcon");
            // @section CodeSection_b66c3d5ead17428fa648994bd0668317 end

            base.InitializeComponents();
        }

#endregion
    }
}
