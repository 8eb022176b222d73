/*
 * Fills the visible reels of one game field with icons drawn at random from a list of ids. OnExec
 * builds a grid of countReel lists, each holding countLine ids, and runs
 * KillWinLinesOnViewReelsCommand on it with the same Random.
 * ReplaceIconsEntitiesOnViewReelsCommand then writes the grid onto the view reels of the chosen
 * ReelEngine. A final loop sets the drawable index of the stopped entity on each reel once per
 * upper line. Every exit path, including a failed condition, ends with context.Ended.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Implementation;
using Linq.Extras;
using Monosyne.Entities;
using Monosyne.Ext;
using ReelsEngine;
using ReelsEngine.Components;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement;
using static ArtEngine.Core.ArtEngine.SlotEngineExt;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    public class NoWinLineOnViewReelsExec : BaseExec
    {
        private readonly string _condition;
        private readonly string _gameField;
        private readonly string _iconIds;
        private readonly string _countLine;
        private readonly string _countReel;
        private readonly string _upperLine;
        private readonly ReadOnlyCollection<ReelEngine> _reelEngines;

        public NoWinLineOnViewReelsExec(string condition, string gameField, string iconIds, string countLine, string countReel, string upperLine, ReadOnlyCollection<ReelEngine> reelEngines, ExecInitContext initContext) : base(initContext)
        {
            _condition = condition;
            _gameField = gameField;
            _iconIds = iconIds;
            _countLine = countLine;
            _countReel = countReel;
            _upperLine = upperLine;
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

            int gameField = int.Parse(ModifyName(_gameField, context.Message));
            var iconIds = GetIntArrFromString(ModifyName(_iconIds, context.Message));
            int countLine = int.Parse(ModifyName(_countLine, context.Message));
            int countReel = int.Parse(ModifyName(_countReel, context.Message));
            // A missing upper line value means 0, which skips the final loop entirely, while the
            // other three values must always parse.
            int upperLine = _upperLine.IsNullOrEmpty() ? 0 : int.Parse(ModifyName(_upperLine, context.Message));
            var icons = new List<List<int>>();
            // One Random is shared by the grid, the command and the final loop, so all draws come
            // from a single sequence.
            var rand = new Random();
            for (int j = 0; j < countReel; j++)
            {
                var reels = new List<int>(countLine);
                for (int i = 0; i < countLine; i++)
                {
                    // Next(n) returns 0 to n-1, so any id in iconIds can be picked here.
                    // With a single id the result is always 0, and an empty list has no id to pick,
                    // which throws.
                    int index = rand.Next(iconIds.Length);
                    reels.Add(iconIds[index]);
                }

                // The outer list is indexed by reel and the inner one by line: countReel 5 and
                // countLine 3 give five lists of three ids each.
                icons.Add(reels);
            }


            // The command runs on the grid before the replace step reads it, so the replace step
            // writes the grid as the command leaves it.
            var command = new KillWinLinesOnViewReelsCommand(icons, iconIds, rand, 3);
            command.Execute();

            var gameFieldEngine = _reelEngines[gameField];
            var replaceIconsCommand = new ReplaceIconsEntitiesOnViewReelsCommand(gameFieldEngine, icons);
            replaceIconsCommand.Execute();

            // The component index for drawables is looked up once and reused for every entity
            // written below.
            var entityIndex = gameFieldEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            for (int i = 0; i < countReel; i++)
            {
                for (int j = 0; j < upperLine; j++)
                {
                    // Every line draws from the full set of ids.
                    int indexIcon = rand.Next(iconIds.Length);
                    gameFieldEngine.GetStopedEntity(i).TrySetEntityIndex(entityIndex, iconIds[indexIcon]);
                }
            }

            context.Ended(context, this);
        }
    }
}
