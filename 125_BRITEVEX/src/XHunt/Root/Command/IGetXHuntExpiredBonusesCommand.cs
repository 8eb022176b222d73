/*
 * Command that asynchronously fetches expired bonuses for the given bonuses context.
 */
using BRITEVEX.XHunt.Api.Context;
using BRITEVEX.XHunt.Api.Model;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Root.Command
{
public interface IGetXHuntExpiredBonusesCommand
{
Task<XHuntExpiredBonuses> Execute(IXHuntBonusesContext context);
}
}
