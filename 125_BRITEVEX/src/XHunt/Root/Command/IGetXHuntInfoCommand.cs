/*
 * Internal command that returns XHuntInfo asynchronously for an info context.
 */
using BRITEVEX.XHunt.Api.Context;
using BRITEVEX.XHunt.Api.Model;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Root.Command
{
internal interface IGetXHuntInfoCommand
{
Task<XHuntInfo> Execute(IXHuntInfoContext context);
}
}
