/*
 * Builds an action that shows or hides the icon at one reel and line of a chosen game field. When
 * the condition fails, CreateAction returns an EmptyIntervalAction(0). Otherwise it resolves the
 * game field, reel and line against the message and hands the matching ReelEngine, with the
 * visibility flag fixed in the constructor, to ChangeReelIconVisibilityAction.
 */
#define PROFILER_TIMING
using System.Collections.ObjectModel;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    public class ChangeVisibilityIconExec : BaseActionExec
    {
        private readonly string _gameField;
        private readonly string _reel;
        private readonly string _line;
        private readonly bool _isVisible;
        private readonly string _condition;
        private readonly ReadOnlyCollection<ReelEngine> _reelEngines;

        public ChangeVisibilityIconExec(string gameField, string reel, string line, bool isVisible, string condition, ReadOnlyCollection<ReelEngine> reelEngines, ExecInitContext initContext) : base(initContext)
        {
            _gameField = gameField;
            _reel = reel;
            _line = line;
            _isVisible = isVisible;
            _condition = condition;
            _reelEngines = reelEngines;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            bool condition = GetCondition(_condition, context.Message);
            if (!condition)
            {
                return new EmptyIntervalAction(0);
            }

            // All three values are required here, because there is no default game field: null
            // text makes int.Parse throw, and an index outside _reelEngines throws from the
            // collection indexer.
            int gameField = int.Parse(ModifyName(_gameField, context.Message));
            int reel = int.Parse(ModifyName(_reel, context.Message));
            int line = int.Parse(ModifyName(_line, context.Message));

            var action = new ChangeReelIconVisibilityAction(_reelEngines[gameField], reel, line, _isVisible, false);
            return action;
        }
    }
}
