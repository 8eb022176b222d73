/*
 * Builds a show animation for one icon of the GameFieldPresenter stored under _name. The key is
 * resolved through ModifyName and Str, and the icon location names a JsonObject in the message
 * that is converted to a ReelLinePositionIconInfo. The _reset flag picks ShowReset over Show, and
 * with no presenter the result is an EmptyIntervalAction(0).
 */
#define PROFILER_TIMING
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using JsonParser.Implementation;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using static ArtEngine.Core.ArtEngine.SlotEngineExt;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    public class GameFieldPresenterShowExec : BaseActionExec
    {
        private readonly string _name;
        private readonly string _key;
        private readonly string _iconLocation;
        private readonly bool _reset;

        public GameFieldPresenterShowExec(string name, string key, string iconLocation, bool reset, ExecInitContext initContext) : base(initContext)
        {
            _name = name;
            _key = key;
            _iconLocation = iconLocation;
            _reset = reset;
        }

        protected override Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            if (context.Message.TryGetMessage(_name, out GameFieldPresenter presenter))
            {
                var key = ModifyName(_key, context.Message).Str();
                // Unlike the hide action, there is no fallback for an empty location: a location
                // key is always looked up here, so every show needs one.
                var jobj = context.Message.GetMessage<JsonObject>(_iconLocation);
                var iconInfo = jobj.ToObject<ReelLinePositionIconInfo>();
                AbstractIntervalAction result = _reset ? presenter.ShowReset(key, iconInfo) : presenter.Show(key, iconInfo);
                return Task.FromResult(result);
            }

            return Task.FromResult((AbstractIntervalAction)new EmptyIntervalAction(0));
        }
    }
}
