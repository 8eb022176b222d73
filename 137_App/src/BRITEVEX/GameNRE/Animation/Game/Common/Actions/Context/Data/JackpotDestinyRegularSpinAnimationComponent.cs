// Stand-in written from the program's callers: BRITEVEX.GameNRE.Animation.Game.Common.Actions.Context.Data.JackpotDestinyRegularSpinAnimationComponent is used here but not held by this program.

namespace BRITEVEX.GameNRE.Animation.Game.Common.Actions.Context.Data
{
    public partial class JackpotDestinyRegularSpinAnimationComponent
    {
    }
}
