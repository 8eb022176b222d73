/*
 * Merges several composite cards-received event args into one, provided every entry names exactly
 * one affected album, the same one, and all share an iteration. Card ids, the three info arrays
 * and the affected albums are unioned with duplicates removed, and set and album payloads are
 * unioned by id. Trigger type, message id and iteration come from the first entry, and AutoClose
 * is true if any entry has it. The result is a MergedCardsReceivedEventArgs.
 */
using System;
using System.Linq;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using Linq.Extras;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging
{
  public static class CardsReceivedEventArgsUtils
  {
    public static CardsReceivedEventArgs MergeCardsReceivedEventArgs(CompositeCardsReceivedEventArgs[] eventArgs)
    {
      // A single entry is returned as it is, without the album checks; an empty array skips this
      // branch, and First then throws InvalidOperationException.
      if (eventArgs.Length == 1)
      {
        // If there one args - not need merge. 
        return eventArgs.First();
      }

      var firstEventArgs = eventArgs.First();

      if (firstEventArgs.AffectedAlbums.Length != 1)
      {
        throw new ArgumentException("Can't merge CardsReceivedEventArgs of different albums");
      }
      
      var affectedAlbumId = firstEventArgs.AffectedAlbums[0];

      // Entries with album 3 at iteration 2 and album 3 at iteration 2 merge; album 3 with album
      // 4, or iteration 2 with iteration 3, throws.
      if (!eventArgs.All(e => e.AffectedAlbums.Length == 1 && e.AffectedAlbums[0] == affectedAlbumId && e.Iteration == firstEventArgs.Iteration))
      {
        throw new ArgumentException("Can't merge CardsReceivedEventArgs of different albums or iteration");
      }

      // Ids 1 and 2 from one entry and 2 and 5 from another become 1, 2 and 5.
      var mergedCards = eventArgs
        .SelectMany(e => e.AffectedCardIds)
        .Distinct()
        .ToArray();
      var mergedAlbumIds = new[] {affectedAlbumId};
      var mergedInfo = MergeCardsReceivedInfo(eventArgs);
      // Only the first entry's trigger type and message id survive; those of the other entries are
      // dropped.
      var mergedTriggerType = firstEventArgs.TriggerType;
      var mergedAutoClose = eventArgs.Any(e => e.AutoClose);
      var mergedMessageId = firstEventArgs.MessageId;
      var mergedAffectedAlbums = eventArgs.SelectMany(e => e.AffectedAlbums).Distinct().ToArray();
      // One payload is kept per set id and one per album id, so payloads for the same id from
      // several entries collapse to one.
      var mergedSetPayloadInfos = eventArgs.SelectMany(e => e.Sets).DistinctBy(s => s.SetId).ToArray();
      var mergedAlbumPayloadInfos = eventArgs.SelectMany(e => e.Albums).DistinctBy(s => s.AlbumId).ToArray();
      var iteration = firstEventArgs.Iteration;

      return new MergedCardsReceivedEventArgs(mergedCards, mergedAlbumIds, mergedInfo, mergedTriggerType,
        mergedAutoClose,
        mergedMessageId, mergedAffectedAlbums, mergedSetPayloadInfos, mergedAlbumPayloadInfos, iteration);
    }

    /// <summary>
    /// Unions the cards, newCards and cardPackageTypes arrays of every entry's Info; a null Info or
    /// a null array in any entry makes the LINQ calls throw.
    /// </summary>
    private static CardsReceivedInfo MergeCardsReceivedInfo(CardsReceivedEventArgs[] eventArgs)
    {
      var infos = eventArgs.Select(e => e.Info).ToArray();
      var mergedCards = infos.SelectMany(i => i.cards).Distinct().ToArray();
      var mergedCardsTypes = infos.SelectMany(i => i.newCards).Distinct().ToArray();
      var mergedPackageTypes = infos.SelectMany(i => i.cardPackageTypes).Distinct().ToArray();

      return new CardsReceivedInfo {cards = mergedCards, newCards = mergedCardsTypes, cardPackageTypes = mergedPackageTypes};
    }

    /// <summary>
    /// Adds no members and passes every value to the base constructor, so SenderId and
    /// InnerCircleCards stay null.
    /// </summary>
    public class MergedCardsReceivedEventArgs : CardsReceivedEventArgs
    {
      public MergedCardsReceivedEventArgs(int[] affectedCardIds, int[] albumIds, CardsReceivedInfo info, string triggerType, bool autoClose,
        string messageId, int[] affectedAlbums, SetPayloadInfo[] sets, AlbumPayloadInfo[] albums, int iteration) : base(affectedCardIds, albumIds, info,
        triggerType, autoClose,
        messageId, affectedAlbums, sets, albums, iteration)
      {
      }
    }
  }
}
