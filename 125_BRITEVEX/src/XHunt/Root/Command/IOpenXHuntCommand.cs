/*
 * Internal command that opens the feature for a view context and returns success.
 */
using BRITEVEX.XHunt.API;
using BRITEVEX.XHunt.API.Context;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Root.Command
{
internal interface IOpenXHuntCommand
{
Task<bool> Execute(IXHuntContext viewContext);
}
}
