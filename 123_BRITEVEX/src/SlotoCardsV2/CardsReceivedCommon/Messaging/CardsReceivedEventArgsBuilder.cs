/*
 * Turns raw card-received messages into event args and merges a batch of those args into composite
 * events. Build maps one message, deriving a progress flag from the set and album payloads, a
 * round number from the first affected iteration and the ids of inner-circle cards. BuildComposite
 * sorts args by round, requires a single trigger type and gathers their cards, albums, message ids
 * and payloads. It emits a composite when a round ends, when a new round begins, or when the
 * affected card ids would exceed the limit. Closures over shared lists do the finalizing, emitting
 * and resetting, so the order in which the loop calls them decides what each composite holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging
{
    public class CardsReceivedEventArgsBuilder : ICardsReceivedEventArgsBuilder
    {
        /// <summary>
        /// Package type in the message's client info that marks a card as inner-circle.
        /// </summary>
        private const string InnerCirclePackageType = "PRAS";

        public CardsReceivedEventArgs Build(CardsReceivedMessage message)
        {
            var info = message.cardPayload;
            var triggerType = message.triggerType;
            var cards = message.cardPayload.cards;
            var affectedAlbums = message.affectedAlbums;
            var isSetProgression = !message.setPayloads.IsNullOrEmpty();
            // Missing set or album payloads become empty arrays rather than null, and only the ids
            // are kept.
            var setsPayload = message.setPayloads?.Select(p => new SetPayloadInfo(p.setId)).ToArray() ?? new SetPayloadInfo[0];
            var albumPayload = message.albumPayloads?.Select(p => new AlbumPayloadInfo(p.albumId)).ToArray() ?? new AlbumPayloadInfo[0];
            var isAlbumsProgression = !message.albumPayloads.IsNullOrEmpty();
            // Progressing when either set or album payloads are present.
            var isProgressing = isSetProgression | isAlbumsProgression;
            var requestId = message.requestId;
            string senderId = null;
            if (message.triggerInfo != null) senderId = message.triggerInfo.senderUserId;

            // The round defaults to 0 when no affected iterations are given; otherwise the first
            // entry's round is used and the rest are ignored.
            var iteration = 0;
            if (message.affectedIterations != null)
            {
                if (message.affectedIterations.Any()) iteration = message.affectedIterations.First().iteration;
            }

            // Stays null, not empty, when the message has no client card info.
            int[] innerCircleCards = null;
            if (message.cardsClientInfo != null)
                innerCircleCards =
                    message.cardsClientInfo.Where(c => c.packageType == InnerCirclePackageType).Select(c => c.cardId)
                        .ToArray();

            return new CardsReceivedEventArgs(
                cards, affectedAlbums, info, triggerType, isProgressing, requestId, message.affectedAlbums, setsPayload,
                albumPayload, iteration, senderId, innerCircleCards);
        }

        public IEnumerable<CompositeCardsReceivedEventArgs> BuildComposite(
            IEnumerable<CardsReceivedEventArgs> eventArgsCollection, int cardLimit)
        {
            // Null and empty input both give null rather than an empty sequence.
            if (eventArgsCollection == null) return null;

            // OrderBy is a stable sort, so messages in the same round keep their input order.
            var eventArgsList =
                eventArgsCollection.OrderBy(x => x.Iteration).ToArray();

            if (!eventArgsList.Any()) return null;

            var result = new List<CompositeCardsReceivedEventArgs>();
            var first = eventArgsList.First();
            var affectedCardIds = new List<int>();
            var albumIds = new List<int>();
            var cards = new List<int>();
            var newCards = new List<int>();
            var cardPackageTypes = new List<string>();
            var autoClose = false;
            var messageIds = new List<string>();
            var affectedAlbums = new List<int>();
            var setsPayload = new List<SetPayloadInfo>();
            var albumsPayload = new List<AlbumPayloadInfo>();
            var tmpSetsPayload = new List<SetPayloadInfo>();
            var tmpAlbumsPayload = new List<AlbumPayloadInfo>();
            var sendersMap = new List<ClanCardReceivedSenderInfo>();

            var triggerType = first.TriggerType;
            // Every message must share the first one's trigger type; a mixed batch throws.
            if (!eventArgsList.All(x => x.TriggerType == triggerType))
            {
                throw new NotImplementedException("The behavior of accumulation cards messages with different TriggerType not implemented.");
            }

            // Deduplicates the staged set and album payloads by id, sorts them ascending and
            // clears the staging lists. It runs only when a round closes, so composites emitted
            // earlier in a round carry empty payloads.
            Action finalizePayloads = () =>
            {
                setsPayload = tmpSetsPayload.DistinctBy(i => i.SetId).ToList();
                albumsPayload = tmpAlbumsPayload.DistinctBy(i => i.AlbumId).ToList();
                tmpSetsPayload.Clear();
                tmpAlbumsPayload.Clear();

                setsPayload.Sort((a, b) => a.SetId - b.SetId);
                albumsPayload.Sort((a, b) => a.AlbumId - b.AlbumId);
            };

            // Snapshots the current accumulators into a composite and joins the message ids into
            // one comma-separated string, or null when there are none. The count passed is the
            // number of messages in the whole call, not in this composite.
            Action<int> addComposite = iteration =>
            {
                string joinedIds = null;
                if (messageIds.Any())
                {
                    joinedIds = string.Join(", ", messageIds);
                }

                var info = new CardsReceivedInfo
                {
                    cards = cards.ToArray(),
                    newCards = newCards.ToArray(),
                    cardPackageTypes = cardPackageTypes.ToArray(),
                };

                var args = new CompositeCardsReceivedEventArgs(
                    affectedCardIds.ToArray(), albumIds.Distinct().ToArray(),
                    info, triggerType, autoClose, joinedIds, messageIds.ToArray(),
                    affectedAlbums.Distinct().ToArray(), setsPayload.ToArray(),
                    albumsPayload.DistinctBy(x => x.AlbumId).ToArray(), eventArgsList.Length, sendersMap,
                    iteration);

                result.Add(args);
            };

            // Clears the per-composite lists. The staging payloads, autoClose and sendersMap are
            // left alone, so autoClose stays true once any message sets it, and every composite
            // gets the one sendersMap list gathered across the whole call.
            Action resetAccumulated = () =>
            {
                affectedCardIds.Clear();
                albumIds.Clear();
                cards.Clear();
                newCards.Clear();
                cardPackageTypes.Clear();
                messageIds.Clear();
                affectedAlbums.Clear();
                setsPayload.Clear();
                albumsPayload.Clear();
            };

            var lastIteration = first.Iteration;
            for (var i = 0; i < eventArgsList.Length; i++)
            {
                var args = eventArgsList[i];
                var nextId = i + 1;
                CardsReceivedEventArgs nextArgs = nextId < eventArgsList.Length ? eventArgsList[nextId] : null;
                // True when this message's card ids still fit under the limit together with those
                // already held.
                var hasCountableCapacity = affectedCardIds.Count + args.AffectedCardIds.Length <= cardLimit;
                // A message closes its round when it is the final one or when the next message
                // belongs to another round; the sort makes this reliable.
                var isLast = i == eventArgsList.Length - 1 ||
                             (nextArgs != null && nextArgs.Iteration != args.Iteration);

                // Everything except the affected card ids is gathered before deciding whether to
                // split.
                albumIds.AddRange(args.AlbumIds);
                cards.AddRange(args.Info.cards);
                newCards.AddRange(args.Info.newCards);
                cardPackageTypes.AddRange(args.Info.cardPackageTypes);
                autoClose = autoClose || args.AutoClose;
                messageIds.Add(args.MessageId);
                affectedAlbums.AddRange(args.AffectedAlbums);
                tmpSetsPayload.AddRange(args.Sets);
                tmpAlbumsPayload.AddRange(args.Albums);

                var newSendersInfo = GetSenderInfoFromEventArgs(args);
                sendersMap.AddRange(newSendersInfo);

                // Compared with the previous message's round, which starts as the first round, so
                // the first message always counts as the same round. A message that opens a new
                // round while nothing is held also counts as the same round.
                var iterationIsTheSame = args.Iteration == lastIteration || !affectedCardIds.Any();
                if (hasCountableCapacity && iterationIsTheSame)
                {
                    affectedCardIds.AddRange(args.AffectedCardIds);

                    if (isLast)
                    {
                        finalizePayloads();
                        addComposite(args.Iteration);
                        resetAccumulated();
                    }
                }
                else
                {
                    if (!iterationIsTheSame)
                    {
                        // A new round arrived while cards were held, so the held card ids are
                        // emitted as a composite tagged with this message's round.
                        if (isLast) finalizePayloads();
                        addComposite(args.Iteration);
                    }
                    else
                    {
                        // Ceiling of held plus new over the limit. For example, 3 held, 8 new and
                        // a limit of 5 give (3+8+4)/5 = 3 chunks of 5, 5 and 1 ids.
                        var iterationLimit =
                            (affectedCardIds.Count + args.AffectedCardIds.Length + cardLimit - 1) /
                            cardLimit;

                        var skip = 0;
                        for (var j = 0; j < iterationLimit; j++)
                        {
                            if (j == iterationLimit - 1 && isLast) finalizePayloads();

                            // The first chunk tops up the held ids, so in the example it takes 2.
                            // Later chunks start empty and take up to a full limit. Only the card
                            // ids are cleared between chunks, so each chunk repeats the cards,
                            // albums and message ids gathered so far.
                            var take = cardLimit - affectedCardIds.Count;

                            affectedCardIds.AddRange(args.AffectedCardIds.Skip(skip).Take(take));

                            addComposite(args.Iteration);

                            skip += take;
                            affectedCardIds.Clear();
                        }
                    }

                    resetAccumulated();
                }

                // Records this round for the next message's comparison.
                lastIteration = args.Iteration;
            }

            return result;
        }

        /// <summary>
        /// Yields one entry per affected card id, each carrying this args' sender id; AddRange in
        /// the loop enumerates it at once.
        /// </summary>
        private IEnumerable<ClanCardReceivedSenderInfo> GetSenderInfoFromEventArgs(CardsReceivedEventArgs eventArgs)
        {
            return eventArgs.AffectedCardIds.Select(cId => new ClanCardReceivedSenderInfo
            {
                CardId = cId,
                SenderId = eventArgs.SenderId
            });
        }
    }
}
