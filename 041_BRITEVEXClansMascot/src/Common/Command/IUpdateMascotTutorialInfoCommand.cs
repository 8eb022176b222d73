/*
 * Refreshes the state of one tutorial, given its name and type, with a cache token and
 * cancellation, and reports success as a bool.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Character.Tutorial.Model;

namespace BRITEVEX.ClansMascot.Common.Command
{
    public interface IUpdateMascotTutorialInfoCommand
    {
        Task<bool> Execute(string tutorialName, MascotTutorialType tutorialType, string cacheToken,
            CancellationToken stopToken);
    }
}
