// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Controllers.Popups.InAppSales.Base.Controllers is used here but not held by this program.

namespace BRITEVEX.Machines.Controllers.Popups.InAppSales.Base.Controllers
{
}
