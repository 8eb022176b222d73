/*
 * Remembers the Ace progress view data computed for each cards-received event, in a list searched
 * by comparing event args with ==. AddProgress keeps the first data stored for an args value and
 * ignores later ones. GetProgressViewData returns null for args never added, or after Clear.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Storage
{
    public class AceChallengeStorage : IAceChallengeStorage, IAceChallengeProgressStorageMutable
    {
        private  List<CardsPerProgress> _cardsPerProgresses = new List<CardsPerProgress>();

        public void AddProgress(CardsReceivedEventArgs args, AceProgressViewData data)
        {
            // This is a linear search, so the lookup cost grows with the number of events stored
            // until Clear runs.
            var container =
                _cardsPerProgresses.FirstOrDefault(p => p.Args == args);
            if (container == null)
            {
                _cardsPerProgresses.Add(new CardsPerProgress
                {
                    Args = args, Data = data
                });
            }       
        }

        public void Clear()
        {
            _cardsPerProgresses.Clear();
        }

        public AceProgressViewData GetProgressViewData(CardsReceivedEventArgs args)
        {
            var container = _cardsPerProgresses.FirstOrDefault(p => p.Args == args);
            return container?.Data;
        }

        private class CardsPerProgress
        {
            public CardsReceivedEventArgs Args;
            public AceProgressViewData Data;
        }
    }
}
