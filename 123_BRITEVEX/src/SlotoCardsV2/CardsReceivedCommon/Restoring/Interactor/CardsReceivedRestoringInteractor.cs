/*
 * Rebuilds completion keys from the messages held in every registered received-cards storage, so
 * that set and album completions can be restored. Storages and their messages are scanned in
 * order. Each message that lists sets yields one set-completion key, and each album a message
 * lists yields one album-completion key. Both keys are tagged with the message's iteration. Both
 * methods return empty arrays when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Storage;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;
using AffectedAlbum = BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context.AffectedSetCompletionKeyInfo.AffectedAlbum;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Restoring.Interactor
{
    internal class CardsReceivedRestoringInteractor : ICardsReceivedRestoringInteractor
    {
        private readonly IEnumerable<ICardsReceivedStorage> _cardsReceivedStorages;

        public CardsReceivedRestoringInteractor(IEnumerable<ICardsReceivedStorage> cardsReceivedStorages)
        {
            _cardsReceivedStorages = cardsReceivedStorages;
        }

        public AffectedSetCompletionKeyInfo[] GetKnownSetCompletions()
        {
            var result = new List<AffectedSetCompletionKeyInfo>();
            foreach (var storage in _cardsReceivedStorages)
            {
                var messages = storage.GetMessages();
                foreach (var message in messages)
                {
                    // Messages with no sets are skipped, so they add no set key even if they list
                    // affected albums.
                    if (message.Sets == null || !message.Sets.Any())
                        continue;

                    // For example, a message with sets 3 and 4, affected album a and iteration 2
                    // yields one key with sets [3, 4] and album (a, 2).
                    var sets = message.Sets.Select(x => x.SetId).ToArray();
                    // Each affected album is paired with the iteration of the message it came
                    // from.
                    var albums = message.AffectedAlbums
                            .Select(x => new AffectedAlbum(x, message.Iteration))
                            .ToArray();

                    var setCompletionInfo = new AffectedSetCompletionKeyInfo(sets, albums);
                    result.Add(setCompletionInfo);
                }
            }

            return result.ToArray();
        }

        public AlbumCompletedKeyInfo[] GetKnownAlbumCompletions()
        {
            var result = new List<AlbumCompletedKeyInfo>();
            foreach (var storage in _cardsReceivedStorages)
            {
                var messages = storage.GetMessages();
                foreach (var message in messages)
                {
                    if (message.Albums == null || !message.Albums.Any())
                        continue;

                    // One key is made per album entry, and repeats across messages are not merged.
                    var completions = message.Albums
                        .Select(x => new AlbumCompletedKeyInfo(x.AlbumId, message.Iteration));
                    // AddRange enumerates the lazy Select immediately, while the current message
                    // is still the one in scope.
                    result.AddRange(completions);
                }
            }

            return result.ToArray();
        }
    }
}
