/*
 * Big and mega win service: receives an IIxtalorService through Initialize, raises
 * BigMegaWinOccurredOverall with the model type SocialLiftBigMegaWinOccurredModelBuilder builds,
 * sends a UserGotBigMegaWinDto under a CancellationToken, and is disposable.
 */
using BRITEVEX.Ixtalor.Api.Service;
using BRITEVEX.SocialLift.Api.Models.BigMegaWin;
using BRITEVEX.SocialLift.Contracts;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SocialLift.Service
{
    public interface ISocialLiftBigMegaWinService : IDisposable
    {
        void Initialize(IIxtalorService ixtalorService);

        event Action<SocialLiftBigMegaWinOccurredModel> BigMegaWinOccurredOverall;
        Task SendUserGotBigMegaWin(UserGotBigMegaWinDto dto, CancellationToken cancellationToken);
    }
}
