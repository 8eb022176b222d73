/*
 * Command that opens the challenge for a given context and completes asynchronously.
 */
using JetBrains.Annotations;
using BRITEVEX.ShinyChallenge.Api.Context;
using System.Threading.Tasks;

namespace BRITEVEX.ShinyChallenge.Root.Command
{
    [UsedImplicitly]
    internal interface IOpenShinyChallengeCommand
    {
        Task Execute(IShinyChallengeContext viewContext);
    }
}
