// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Slots.Games.Common.Sounds.CustomSoundframeworkListeners.Personal_Jackpots is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Sounds.CustomSoundframeworkListeners.Personal_Jackpots
{
}
