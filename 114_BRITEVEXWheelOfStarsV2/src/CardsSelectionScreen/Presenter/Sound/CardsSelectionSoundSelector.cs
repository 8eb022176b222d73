/*
 * Hands out increase sounds in a fixed round-robin of First, Second and Third.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter.Sound
{
    internal class CardsSelectionSoundSelector: ICardsSelectionSoundSelector
    {
        private readonly Queue<IncreaseSoundType> _increaseSounds;

        public CardsSelectionSoundSelector()
        {
            var increaseSounds = new[] { IncreaseSoundType.First, IncreaseSoundType.Second, IncreaseSoundType.Third };
            _increaseSounds = new Queue<IncreaseSoundType>(increaseSounds);
        }
        
        /// <summary>
        /// Dequeuing the head and enqueuing it at the back rotates the queue, so calls return
        /// First, Second, Third, First and so on. The queue never runs empty.
        /// </summary>
        public IncreaseSoundType SelectIncreaseSound()
        {
            var selectedSound = _increaseSounds.Dequeue();
            _increaseSounds.Enqueue(selectedSound);
            return selectedSound;
        }
    }
}
