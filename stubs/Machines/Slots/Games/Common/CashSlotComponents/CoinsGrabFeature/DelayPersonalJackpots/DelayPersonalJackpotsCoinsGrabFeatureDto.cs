// Stand-in written from the program's callers: Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots.DelayPersonalJackpotsCoinsGrabFeatureDto is used here but not held by this program.

namespace Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots
{
    public partial class DelayPersonalJackpotsCoinsGrabFeatureDto
    {
    }
}
