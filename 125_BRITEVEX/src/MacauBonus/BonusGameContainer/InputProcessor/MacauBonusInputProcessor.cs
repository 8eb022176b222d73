/*
 * Waits for one player tap per call and returns it as a UserActionResult: either the card's
 * position in the item button list, or 21 with Info for the info button. In round 1 it returns 20
 * at once without waiting. Button handlers are attached only on the first wait, when there is no
 * click model yet, and they stay attached. Each later call replaces the completion source they
 * complete.
 */
namespace BRITEVEX.MacauBonus.BonusGameContainer.InputProcessor
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Linq.Extras;

    using Models;

    using Monosyne.Events;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;

    using SF.Common.Utils;
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Dto;

    public class MacauBonusInputProcessor : IInputProcessor<MacauBonusStartModel, MacauBonusClickModel>
    {
        /// <summary>
        /// Replaced on every wait, so the handlers always complete the current one.
        /// </summary>
        private TaskCompletionSource<UserActionResult> _taskCompletionSource;
        /// <summary>
        /// Lets only the first tap of each wait through.
        /// </summary>
        private bool _readyForClick;
        private ButtonNode[] _cardsItems = new ButtonNode[0];
        private WidgetNode _infoButton;

        public async Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, MacauBonusStartModel startModel, MacauBonusClickModel clickModel, CancellationToken token)
        {
            // Round 1 on either model returns 20 without waiting; this falls outside the card
            // range, so it reads as a wheel spin.
            if (clickModel?.GameRound == 1 || startModel?.GameRound == 1)
            {
                return new UserActionResult(20);
            }

            this._readyForClick = true;
            if (clickModel == null)
            {
                // A tapped button's position in this array becomes the choice number.
                this._cardsItems = resourceProvider.GetObjectById<AbstractNode>("main").GetAllChildByPattern<ButtonNode>("item_{0}", 0).ToArray();
                this._cardsItems.Each(item => item.Clicked += () => this.OnItemClicked(item));

                this._infoButton = resourceProvider.GetObjectById<AbstractNode>("main").FindById<WidgetNode>("btn_moreInfo");
                this._infoButton.TouchEvent += this.OnInfoButtonClicked;
            }

            this._taskCompletionSource = new TaskCompletionSource<UserActionResult>();
            // Cancelling the token ends the wait with -1, unless a tap has already set the result.
            // A tap after the cancel leaves the -1 as it is.
            using (token.Register(() => this._taskCompletionSource.TrySetResult(new UserActionResult(-1))))
            {
                return await this._taskCompletionSource.Task;
            }
        }

        private void OnInfoButtonClicked(WidgetNode node, AbstractTouchEvent touchEvent)
        {
            // Only a tap on an enabled button during an open wait counts. Clearing the flag makes
            // any second tap in the same wait be ignored.
            if (!(touchEvent is TapEvent) || node.Disabled || !this._readyForClick)
            {
                return;
            }

            this._readyForClick = false;
            this._taskCompletionSource.TrySetResult(new UserActionResult(21, UserActionType.Info));
        }

        private void OnItemClicked(ButtonNode item)
        {
            if (item.Disabled || !this._readyForClick)
            {
                return;
            }

            this._readyForClick = false;
            this._taskCompletionSource.TrySetResult(new UserActionResult(Array.IndexOf(this._cardsItems, item)));
        }
    }
}
