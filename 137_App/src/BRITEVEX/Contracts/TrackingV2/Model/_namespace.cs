// Stand-in written from the program's callers: namespace BRITEVEX.Contracts.TrackingV2.Model is used here but not held by this program.

namespace BRITEVEX.Contracts.TrackingV2.Model
{
}
