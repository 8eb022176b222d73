/*
 * Turns each winning line of a spin into a list of icon draw ids in which doubled icons take two
 * cells, and keeps only the lines that are long enough. CollectAdditionalInfo rebuilds
 * WinLinesDrawIds and MaxCount for each response. GetMatchedWinLines, ToIconDrawIds and
 * GetIconsCount only read that state, so CollectAdditionalInfo must have run for the same response
 * before they are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using ReelsEngine.BaseGame.ReelNetAPI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.InGameNotifications.API.Contracts.Repository;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
    class CustomIdsNInRowPopupComponent : NInRowPopupComponent
    {
        protected Dictionary<int, int[]> WinLinesDrawIds;
        
        protected int MinIconCount = 7;
        
        protected int MaxCount = 0;
        
        protected int FirstDoubledId = 0;
        
        protected int DoubleIdOffset = 0;
        
        protected int WildIconId = 0;
        protected int DoubleWildIconId = 0;

        private readonly CompositeComparer<Line> _comparer;

        public CustomIdsNInRowPopupComponent(UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, CommandFactory commandFactory, IFeatureProvider featureProvider, IInGameNotificationsRepositoryProducer inGameNotificationsRepository, GenericCommandProxy commandProxy) : base(uiFactory, loadingOverlayFactory, commandFactory, featureProvider, inGameNotificationsRepository, commandProxy)
        {
            // Orders lines by stored draw-id length, longest first, with larger WinAmount as the
            // second key. It reads WinLinesDrawIds, so it can only compare lines already present
            // in that dictionary.
            var first = Comparer<Line>.Create((a, b) => WinLinesDrawIds[b.LineIndex].Length.CompareTo(WinLinesDrawIds[a.LineIndex].Length));
            var second = Comparer<Line>.Create((a, b) => b.WinAmount.CompareTo(a.WinAmount));
            _comparer = new CompositeComparer<Line>(first, second);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Min and Max throw on an empty sequence, so Params.DoubleIcons and Params.WildIcons
            // must each hold at least one id.
            FirstDoubledId = Params.DoubleIcons.Min();
            DoubleIdOffset = Params.DubleIdOffset;
            WildIconId = Params.WildIcons.Min();
            DoubleWildIconId = Params.WildIcons.Max();
            
        }

        protected override void CollectAdditionalInfo(SpinResponseEx response)
        {  
            // A fresh dictionary for every response, so entries from the previous spin never
            // remain.
            WinLinesDrawIds = new Dictionary<int, int[]>();
            foreach (var winLine in response.WinLines)
            {
                if (winLine.WinAmount > 0)
                {
                    ProcessLine(winLine, response, WinLinesDrawIds);
                }
            }
            
            // For example, kept lengths 7 and 9 give MaxCount 9. With no kept line, MaxCount falls
            // back to MinIconCount.
            MaxCount = WinLinesDrawIds.Keys.Count > 0 ? WinLinesDrawIds.Values.Select(p => p.Length).Max() : MinIconCount;
        }

        protected virtual void ProcessLine(Line line, SpinResponseEx current, Dictionary<int, int[]> drawIds)
        {
            var list = new List<int>();

            foreach (var index in line.IconsIndexes)
            {
                var value = ToIconDrawId(current.ViewReels, index);
                // Ids below the first doubled id fill one cell, and every id at or above it fills
                // two. With FirstDoubledId 10 and DoubleIdOffset 5, the icons 3, 12, 4 become 3,
                // 7, 7, 4.
                if (value < FirstDoubledId)
                {
                    list.Add(value);
                }
                else
                {
                    // A double wild maps to the plain wild id, and any other doubled id is shifted
                    // down by DoubleIdOffset.
                    var current2 = value == DoubleWildIconId ? WildIconId : value - DoubleIdOffset;
                    list.Add(current2);
                    list.Add(current2);
                }
            }

            // The expanded count is tested, so the four entries in the example above fall short of
            // the default 7 and the line is dropped.
            if (list.Count >= MinIconCount)
            {
                // Assignment by index means a later line with the same LineIndex replaces the
                // earlier one.
                drawIds[line.LineIndex] = list.ToArray();
            }
        }

        protected override int GetIconsCount(Line winLine)
        {
            return MaxCount;
        }

        protected override Line[] GetMatchedWinLines(SpinResponseEx response)
        {
            // Only lines kept by ProcessLine are returned, which also keeps the comparer from
            // reading a missing key.
            var result = response.WinLines.Where(p => WinLinesDrawIds.ContainsKey(p.LineIndex)).ToArray();
            Array.Sort(result, _comparer);
            return result;
        }

        protected override int[] ToIconDrawIds(SpinResponseEx response, Line winLine)
        {
            // A line that was not kept gets an empty array instead of a failed lookup.
            if (!WinLinesDrawIds.ContainsKey(winLine.LineIndex))
            {
                return Core.Utils.Array<int>.Empty;
            }

            return WinLinesDrawIds[winLine.LineIndex];
        }
    }
}
