/*
 * Runs a pick-one minigame popup. It finds the item buttons and shows the current prize pool. On a
 * click it disables every button, asks the minigame requestor for the result of the chosen index,
 * and writes each item's multiplier onto its texts. It then plays win and lose animations and
 * closes with the server response. ProgressPopupNameConvention supplies the node and state names,
 * and WithParams must set the requestor before any button is clicked. A null response closes the
 * popup at once with null as its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Renderers;
using SF.Common.Model.Game;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Events;
using SM.Json;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.UI;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Machines.Slots.Components.ProgressPanel
{
    public class ProgressPopupNameConvention
    {
        /// <summary>
        /// Fills the pattern with the index; with the default pattern, 2 gives "item_2".
        /// </summary>
        public string Button_Name(int index)
        {
            return string.Format(Button_Name_Pattern, index);
        }

        public string Button_Text(double multiplier)
        {
            return string.Format(Button_Text_Pattern, multiplier.ToCommaSeparatedString());
        }

        public string Button_Name_Pattern = "item_{0}";
        public string Button_Text_Pattern = "{0}";
        public string Button_Text_Name = "spins_win_txt";
        public string Total_Win_Text = "total_win_text";
        public string Win_State = "win";
        public string Lose_State = "lose";
        /// <summary>
        /// Passed unchanged as the second argument of AnimateDoubleValueAsyncText when the total
        /// win counts up.
        /// </summary>
        public int AnimateWinValue = 3000;

    }

    [MachinesSceneResource("slot/popups/progressbar/multiplayer/scene.object", SceneVersion.V3)]
    class ProgressPanelMultiplierPopup: PopupV3<SpinMiniGameWinResponse>
    {
        protected BitmapTextNode _totalWinText;
        protected readonly ContainerNode _scene;
        protected readonly List<ButtonNode> _items = new List<ButtonNode>();
        protected readonly List<BitmapTextNode[]> _itemsTexts = new List<BitmapTextNode[]>();
        protected ButtonNode _pressedButton;
        protected double CoinsPrizePool;
        private ScatterMinigameRequestorComponent _minigameRequestorComponent;
        protected ProgressPopupNameConvention Names { get; private set; }

        public ProgressPanelMultiplierPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
            _scene = rootSceneObject;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Keeps names set by WithNames if that ran before initialization; otherwise the
            // defaults are used.
            Names = Names ?? new ProgressPopupNameConvention();

            // Scans item_0, item_1 and so on until a name is missing, so buttons must be numbered
            // from 0 without gaps. A gap at item_2, for example, leaves only two buttons.
            for (var i = 0;; i++)
            {
                var btn = _scene.BfSearch<ButtonNode>(Names.Button_Name(i));

                if (btn == null)
                    break;

                // Subscribed before BtnOnClicked, so this delegate sets _pressedButton before the
                // handler reads it.
                btn.Clicked += () => _pressedButton = btn;
                btn.Clicked += BtnOnClicked;
                _items.Add(btn);
                _itemsTexts.Add(btn.FindAllById<BitmapTextNode>(Names.Button_Text_Name).ToArray());
            }

            _totalWinText = _scene.BfSearch<BitmapTextNode>(Names.Total_Win_Text);
            if (_totalWinText != null)
            {
                // Writes the pool here and again in WithParams, so the text is right whichever of
                // the two runs last.
                _totalWinText.TextLineRenderer.Text = CoinsPrizePool.ToCommaSeparatedStringWithFractional();
            }
        }

        private async void BtnOnClicked()
        {
            foreach (var buttonNode in _items)
            {
                buttonNode.Disabled = true;
            }
            // The request index is the button's position in _items, which still holds every button
            // at this point.
            var response = await _minigameRequestorComponent.DoRequest(_items.IndexOf(_pressedButton), ScatterWinSource.ProgressivePool, SpinCheat.None);
            if (response != null)
            {
                CoinsPrizePool = response.ProgressivePrizePool;
                // Texts are matched to features by position in the original button order, since
                // _itemsTexts is never shortened.
                for (int i = 0; i < response.ScatterFeatures.Length; i++)
                {
                    foreach (var text in _itemsTexts[i])
                    {
                        text.TextLineRenderer.Text =
                            Names.Button_Text(response.ScatterFeatures[i].ProgressiveMultiplier);
                    }
                }
                // Removing the pick leaves only the unchosen buttons, which ShowResult moves to
                // the lose state.
                _items.Remove(_pressedButton);

                await ShowResult(response);
            }
            DoClose(response);
        }

        protected virtual async Task ShowResult(SpinMiniGameWinResponse response)
        {
            await ShowWinAnimation(response);
            // The wait length comes from the lose state of the first remaining button and is
            // truncated to int for GameTimer.Wait.
            var time = _items.First().FindStateDuration(Names.Lose_State);
            foreach (var item in _items)
            {
                item.PostStateMachineEvent(Names.Lose_State);
            }
            await GameTimer.Wait((int) time, FramePulse);
        }

        protected virtual async Task ShowWinAnimation(SpinMiniGameWinResponse response)
        {
            await _pressedButton.PostStateMachineEventAsync(Names.Win_State);
            await _totalWinText.AnimateDoubleValueAsyncText(response.ProgressivePrizePool, Names.AnimateWinValue);
            // Sets the exact final value once the count-up ends.
            _totalWinText.TextLineRenderer.Text = response.ProgressivePrizePool.ToCommaSeparatedStringWithFractional();
        }

        public ProgressPanelMultiplierPopup WithParams(SpinResponseEx response, ScatterMinigameRequestorComponent minigameRequestorComponent)
        {
            _minigameRequestorComponent = minigameRequestorComponent;
            CoinsPrizePool = GetCoinsPrizePool(response);
            if (_totalWinText != null)
            {
                _totalWinText.TextLineRenderer.Text = CoinsPrizePool.ToCommaSeparatedStringWithFractional();
            }
            return this;
        }

        public ProgressPanelMultiplierPopup WithNames(ProgressPopupNameConvention names)
        {
            Names = names;
            return this;
        }

        /// <summary>
        /// The default pool is the spin's MinigamePoolSize; subclasses can take it from another
        /// part of the response.
        /// </summary>
        protected virtual double GetCoinsPrizePool(SpinResponseEx response)
        {
            return response.MinigamePoolSize;
        }
    }
}
