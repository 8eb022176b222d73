/*
 * Replaces the icon at one reel and line of a game field, but only when a given icon id appears in
 * a list of source ids. OnExec checks the condition, parses the source list and the id, and stops
 * unless the id is found. It then resolves the game field, reel, line and target icon and runs
 * ReplaceIconEntitiesByPositionsCommand on the single computed position. Each exit path ends with
 * context.Ended.
 */
using System;
using System.Collections.ObjectModel;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Implementation;
using Linq.Extras;
using Monosyne.Entities;
using Monosyne.Ext;
using ReelsEngine;
using ReelsEngine.Components;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement;
using static ArtEngine.Core.ArtEngine.SlotEngineExt;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    public class ReplaceIconsExec : BaseExec
    {
        private readonly string _condition;
        private readonly string _gameField;
        private readonly string _reel;
        private readonly string _line;
        private readonly string _iconId;
        private readonly string _toIcon;
        private readonly string _fromIcons;
        private readonly ReadOnlyCollection<ReelEngine> _reelEngines;

        public ReplaceIconsExec(string condition, string gameField, string reel, string line, string iconId, string toIcon, string fromIcons, ReadOnlyCollection<ReelEngine> reelEngines, ExecInitContext initContext) : base(initContext)
        {
            _condition = condition;
            _gameField = gameField;
            _reel = reel;
            _line = line;
            _iconId = iconId;
            _toIcon = toIcon;
            _fromIcons = fromIcons;
            _reelEngines = reelEngines;
        }

        protected override void OnExec(AnimationContext context)
        {
            var condition = GetCondition(_condition, context.Message);
            if (!condition)
            {
                context.Ended(context, this);
                return;
            }

            string fromIconsString = ModifyName(_fromIcons, context.Message);
            var fromIcons = GetIntArrFromString(fromIconsString);
            string iconIdString = ModifyName(_iconId, context.Message);
            int iconId = int.Parse(iconIdString);
            // With source ids 4, 7 and 9 and iconId 7, the index is 1 and the replacement goes
            // ahead; iconId 5 gives -1 and nothing changes.
            var pos = fromIcons.IndexOf(iconId);
            if (pos == -1)
            {
                context.Ended(context, this);
                return;
            }

            int gameField = int.Parse(ModifyName(_gameField, context.Message));
            int reel = int.Parse(ModifyName(_reel, context.Message));
            int line = int.Parse(ModifyName(_line, context.Message));
            string toIconString = ModifyName(_toIcon, context.Message);
            int toIcon = int.Parse(toIconString);
            var reelEngine = _reelEngines[gameField];
            int position = reel + line * reelEngine.ReelConfig.ReelCount;

            var command = new ReplaceIconEntitiesByPositionsCommand(reelEngine, toIcon, new []{position});
            command.Execute();
            context.Ended(context, this);
        }
    }
}
