/*
 * Builds a hide animation for the GameFieldPresenter stored in the message under _name. With no
 * icon location set, it hides everything through HideAll. Otherwise it reads the JSON object
 * stored in the message under that location key, converts it to a ReelLinePositionIconInfo and
 * hides only that icon. A missing presenter gives an EmptyIntervalAction(0).
 */
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using JsonParser.Implementation;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    public class GameFieldPresenterHideExec : BaseActionExec
    {
        private readonly string _name;
        private readonly string _iconLocation;

        public GameFieldPresenterHideExec(string name, string iconLocation, ExecInitContext initContext) : base(initContext)
        {
            _name = name;
            _iconLocation = iconLocation;
        }

        protected override Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            var action = GetHideAnimation(context);
            return Task.FromResult(action);
        }

        private AbstractIntervalAction GetHideAnimation(AnimationContext context)
        {
            if (context.Message.TryGetMessage(_name, out GameFieldPresenter presenter))
            {
                // Both null and an empty string count as no location, so either one selects
                // HideAll.
                if (string.IsNullOrEmpty(_iconLocation))
                {
                    return presenter.HideAll();
                }
                else
                {
                    // The location is a message key, not the position itself; the JsonObject
                    // stored under it is what gets converted.
                    var obj = context.Message.GetMessage<JsonObject>(_iconLocation);
                    return presenter.Hide(obj.ToObject<ReelLinePositionIconInfo>());
                }
            }

            return new EmptyIntervalAction(0);
        }
    }
}
