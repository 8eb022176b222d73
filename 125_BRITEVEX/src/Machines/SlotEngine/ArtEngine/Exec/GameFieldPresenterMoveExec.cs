/*
 * Builds an animation that moves an icon of the GameFieldPresenter stored under _name to the
 * centre of a target container. It reads the icon description as a JsonObject from the message and
 * resolves the key through ModifyName and Str. It then fetches the target container and passes all
 * three, with the duration fixed in the constructor, to MoveToPinCenter.
 */
#define PROFILER_TIMING
using System;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using JsonParser.Implementation;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using static ArtEngine.Core.ArtEngine.SlotEngineExt;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    public class GameFieldPresenterMoveExec : BaseActionExec
    {
        private readonly string _name;
        private readonly string _key;
        private readonly string _icon;
        private readonly string _target;
        private readonly int _duration;

        public GameFieldPresenterMoveExec(string name, string key, string icon, string target, int duration, ExecInitContext initContext) : base(initContext)
        {
            _name = name;
            _key = key;
            _icon = icon;
            _target = target;
            _duration = duration;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            // Without a presenter under _name, the icon JSON, key and target are never read or
            // fetched, and the result is an EmptyIntervalAction(0).
            if (context.Message.TryGetMessage(_name, out GameFieldPresenter presenter))
            {
                var jicon = context.Message.GetMessage<JsonObject>(_icon);
                var key = ModifyName(_key, context.Message).Str();
                var target = await GetResource<ContainerNode>(_target, context.Message);
                return presenter.MoveToPinCenter(key, jicon.ToObject<ReelLinePositionIconInfo>(), target, _duration);
            }

            return new EmptyIntervalAction(0);
        }
    }
}
