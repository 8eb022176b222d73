/*
 * Folds several iteration states of one album into a single state. Sets are matched by id, and
 * cards within a set are matched by id. Across iterations a card counts at most one base copy,
 * while the extra copies from each iteration add up. The result carries the highest requested
 * iteration number.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service
{
    /// <summary>
    /// Объединяет состояния альбома для заданных итераций в одно состояние.
    /// </summary>
    public class AlbumStorageStateAggregator : IAlbumStorageStateAggregator
    {
        public StorageAlbumIterationStateDto AggregateIterations(
            StorageAlbumStateDto storageAlbumStateDto,
            int[] iterations)
        {
            // Only iterations named in the array are merged; requested numbers missing from the
            // response add nothing.
            var statesToMerge = storageAlbumStateDto.albums
                .Where(i => iterations.Contains(i.iteration))
                .ToArray();
            
            // Keyed by set id, so a set seen in several iterations gets one merged entry.
            var mergedSetsStates = new Dictionary<int, MergedSetStateDto>();
            foreach (var iterationState in statesToMerge)
            {
                foreach (var iterationSetState in iterationState.sets)
                {
                    MergedSetStateDto mergedSetState;

                    if (!mergedSetsStates.TryGetValue(iterationSetState.Id, out mergedSetState))
                    {
                        mergedSetState = new MergedSetStateDto
                        {
                            Id = iterationSetState.Id, Cards = new List<MergedCardStateDto>()
                        };

                        mergedSetsStates.Add(mergedSetState.Id, mergedSetState);
                    }

                    foreach (var cardDto in iterationSetState.Cards)
                    {
                        // Linear search by card id; cards keep the order in which they first
                        // appear.
                        var mergedCardState = mergedSetState.Cards.FirstOrDefault(c => c.Id == cardDto.Id);

                        if (mergedCardState ==  null)
                        {
                            // On first sighting one copy, if any, becomes the base and the rest
                            // become duplicates. Count 3 gives base 1 and duplicates 2, and count
                            // 0 gives 0 and 0.
                            mergedCardState = new MergedCardStateDto
                            {
                                Id = cardDto.Id, BaseCount = Math.Min(1, cardDto.Count),
                                DublicatesCount = Math.Max(0, cardDto.Count - 1), IsNew = cardDto.IsNew
                            };
                            mergedSetState.Cards.Add(mergedCardState);
                        }
                        else
                        {
                            // Base stays capped at 1 and each later iteration adds only its copies
                            // beyond the first. Counts 3, 0, 2 give base 1 and duplicates 2 + 0 +
                            // 1 = 3, a merged count of 4.
                            mergedCardState.BaseCount = Math.Min(1, mergedCardState.BaseCount + cardDto.Count);
                            mergedCardState.DublicatesCount += Math.Max(0, (cardDto.Count - 1));
                            // A card stays new only if it is new in every iteration where it
                            // appears.
                            mergedCardState.IsNew = mergedCardState.IsNew && cardDto.IsNew;
                        }
                    }
                }
            }

            // Count recombines base and duplicates: the total number of copies, minus one for each
            // iteration beyond the first that held the card.
            var resultState = mergedSetsStates.Values.Select(
                ms => new SetStateDto
                {
                    Id = ms.Id,
                    Cards = ms.Cards.Select(
                            mc => new CardStateDto
                            {
                                Id = mc.Id,
                                IsNew = mc.IsNew,
                                Count = mc.BaseCount + mc.DublicatesCount
                            })
                        .ToArray()
                })
                .ToArray();

            // The largest requested number is used even when that iteration was absent from the
            // response.
            return new StorageAlbumIterationStateDto
            {
                iteration = iterations.Max(),
                sets = resultState
            };
        }

        private class MergedSetStateDto
        {
            public int Id;
            public List<MergedCardStateDto> Cards;
        }

        /// <summary>
        /// BaseCount is 0 or 1, and DublicatesCount accumulates the extra copies.
        /// </summary>
        public class MergedCardStateDto
        {
            public int Id;
            public int BaseCount;
            public int DublicatesCount;
            public bool IsNew;
        }
    }
}
