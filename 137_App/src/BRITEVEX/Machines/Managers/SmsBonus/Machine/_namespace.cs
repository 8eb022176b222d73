// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Managers.SmsBonus.Machine is used here but not held by this program.

namespace BRITEVEX.Machines.Managers.SmsBonus.Machine
{
}
