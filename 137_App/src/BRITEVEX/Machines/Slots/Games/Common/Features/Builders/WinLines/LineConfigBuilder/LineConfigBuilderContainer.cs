// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.LineConfigBuilder.LineConfigBuilderContainer is used here but not held by this program.
// A win-lines builder's line-config builders by key, each with the condition it applies under; a later builder
// (a machine's, added after its base's) wins over an earlier one whose condition also holds.
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.LineConfigBuilder.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.LineConfigBuilder
{
    public class LineConfigBuilderContainer
    {
        private readonly List<KeyValuePair<string, (Func<LineConfigContext, bool> Condition, ILineInfoBuilder Builder)>> _builders =
            new List<KeyValuePair<string, (Func<LineConfigContext, bool>, ILineInfoBuilder)>>();

        /// <summary>Adds the builder under the key (replacing one of the same key).</summary>
        public void AddBuilder(string key, Func<LineConfigContext, bool> condition, ILineInfoBuilder builder)
        {
            _builders.RemoveAll(b => b.Key == key);
            _builders.Add(new KeyValuePair<string, (Func<LineConfigContext, bool>, ILineInfoBuilder)>(key, (condition, builder)));
        }

        /// <summary>The line config of the last added builder whose condition holds; null when none does.</summary>
        public LineConfigInfo GetLineConfigInfoBuilder(LineConfigContext context)
        {
            for (var i = _builders.Count - 1; i >= 0; i--)
            {
                var entry = _builders[i].Value;
                if (entry.Condition(context))
                    return entry.Builder.Build();
            }

            return null;
        }
    }
}
