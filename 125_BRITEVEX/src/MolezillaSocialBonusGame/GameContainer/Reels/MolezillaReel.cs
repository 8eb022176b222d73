/*
 * Animates one reel slot using two icon objects that take turns sliding through four pins. The
 * incoming icon moves from the start pin to the bound pin while the other moves from bound to out.
 * After each slide the two names swap, so the next slide pushes out the icon that just arrived.
 * Spin queues a delay, a run of quick slides with random items, and two slower slides showing the
 * result. It then moves the result to the stop pin and raises ReelStopped while the group is still
 * open. Lock and UnLock queue a state change only when Active actually flips.
 */
using System;
using System.Linq;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models;

namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Reels
{
    public class MolezillaReel
    {
        /// <summary>
        /// Starts with an empty handler, so ReelStopped can be raised without a null check.
        /// </summary>
        public event Action<IAnimationBuilder, MolezillaReel> ReelStopped = (a, reel) => { };

        private readonly MolezillaItemProvider _itemProvider;
        /// <summary>
        /// _enterIcon and _exitIcon swap after every slide, so either can hold item_{id}_0 or
        /// item_{id}_1 at any time.
        /// </summary>
        private string _enterIcon;
        private string _exitIcon;
        private readonly string _startPin;
        private readonly string _stopPin;
        private readonly string _boundPin;
        private readonly string _outPin;

        public MolezillaReel(IAnimationBuilder builder, int reelId, MolezillaItemProvider itemProvider)
        {
            ReelId = reelId;
            _itemProvider = itemProvider;
            _enterIcon = $"item_{reelId}_0";
            _exitIcon = $"item_{reelId}_1";
            _startPin = $"pin_start_{reelId}";
            _stopPin = $"pin_stop_{reelId}";
            _boundPin = $"pin_bound_{reelId}";
            _outPin = $"pin_out_{reelId}";

            // Gives the resting icon a random item at the stop pin, and parks the incoming icon at
            // the start pin for the first slide.
            builder.Group
                .Series()
                .State.ChangeState(_exitIcon, MolezillaSocialBonusGameConstants.ItemStateMapping[_itemProvider.GetNextItem()])
                .Hierarchy.AddToParent(_enterIcon, "item_holder")
                .Hierarchy.AddToParent(_exitIcon, "item_holder")
                .Position.ChangePosition(_enterIcon, _startPin)
                .Position.ChangePosition(_exitIcon, _stopPin)
                .Group.End();
        }

        public int ReelId { get; }

        /// <summary>
        /// Set by FinalSpin before ReelStopped fires, so handlers can read the object id and item
        /// type of the result.
        /// </summary>
        public string ResultObjectId { get; set; }

        public ItemType ResultItemType { get; set; }

        public bool Active { get; private set; } = true;

        public void Lock(IAnimationBuilder builder)
        {
            if (!Active)
            {
                return;
            }

            builder.State.ChangeState($"item_lock_{ReelId}", "lock");
            Active = false;
        }

        public void UnLock(IAnimationBuilder builder)
        {
            if (Active)
            {
                return;
            }

            builder.State.ChangeState($"item_lock_{ReelId}", "unlock");
            Active = true;
        }

        /// <summary>
        /// Spinning must run before FinalSpin, because each slide swaps the icon names that
        /// FinalSpin then reads.
        /// </summary>
        public void Spin(IAnimationBuilder builder, int startDelay, int duration, ItemType spinResult)
        {
            builder.Group.Series()
                .General.Delay(startDelay);

            Spinning(builder, duration);
            FinalSpin(builder, spinResult);

            builder.Group.End();
        }

        /// <summary>
        /// Affects only the icon currently named _exitIcon, which after a spin is the result icon.
        /// </summary>
        public void SetVisible(IAnimationBuilder builder, bool visible)
        {
            builder.General.SetVisible(_exitIcon, visible);
        }

        /// <summary>
        /// Queues one slide per 100 of duration, using integer division. For example, 1050 gives 10
        /// slides, and a duration under 100 gives none. Each slide shows the provider's next item.
        /// </summary>
        private void Spinning(IAnimationBuilder builder, int duration)
        {
            var count = duration / 100;

            Enumerable.Range(0, count).Each(i => IconSpin(
                builder,
                _itemProvider.GetNextItem(),
                100 + GetAcceleration(i)));
        }

        /// <summary>
        /// Extra time for the first slides: index 0 takes 100 + 100 = 200, index 1 takes 150, and
        /// every later slide takes 100.
        /// </summary>
        private static int GetAcceleration(int count)
        {
            var result = 2 - count;
            if (result <= 0)
            {
                return 0;
            }

            return 50 * result;
        }

        /// <summary>
        /// The in and out slides share one parallel group and one duration, so the pair moves as a
        /// strip. The names swap only after both moves are queued.
        /// </summary>
        private void IconSpin(IAnimationBuilder builder, ItemType spinResult, int duration)
        {
            builder.Group.Parallel(ParallelType.WaitAll);
            IconIn(builder, spinResult, duration);
            IconOut(builder, duration);
            builder.Group.End();

            SwapIcons();
        }

        private void SwapIcons()
        {
            var temp = _exitIcon;
            _exitIcon = _enterIcon;
            _enterIcon = temp;
        }

        private void IconIn(IAnimationBuilder builder, ItemType spinResult, int duration)
        {
            builder.Group
                .Series()
                .State.ChangeState(_enterIcon, MolezillaSocialBonusGameConstants.ItemStateMapping[spinResult])
                .General.SetVisible(_enterIcon)
                .Move.MoveFromObjectToObjectWithDuration(_enterIcon, _startPin, _boundPin, duration)
                .Group.End();
        }

        private void IconOut(IAnimationBuilder builder, int duration)
        {
            builder.Group
                .Series()
                .Move.MoveFromObjectToObjectWithDuration(_exitIcon, _boundPin, _outPin, duration)
                .Group.End();
        }

        /// <summary>
        /// Two slides of 100 and 150 both show spinResult. The icon that arrived last is then
        /// recorded as the result and moved from the bound pin to the stop pin.
        /// </summary>
        private void FinalSpin(IAnimationBuilder builder, ItemType spinResult)
        {
            builder.Group.Series();
            for (var i = 0; i < 2; i++)
            {
                IconSpin(builder, spinResult, 100 + i * 50);
            }

            // Read after the final swap, so it names the icon that just slid in showing
            // spinResult.
            ResultObjectId = _exitIcon;
            ResultItemType = spinResult;

            builder.Move.MoveFromObjectToObjectWithDuration(_exitIcon, _boundPin, _stopPin, 200);

            // Raised inside the still-open series group, so anything the handlers add to the
            // builder plays after the stop move and within this reel's sequence.
            ReelStopped(builder, this);
            builder.Group.End();
        }
    }
}
