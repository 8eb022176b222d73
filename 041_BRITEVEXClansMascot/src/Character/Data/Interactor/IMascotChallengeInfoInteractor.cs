/*
 * Disposable source of challenge data that raises ModelUpdated and returns the current
 * ChallengeFullModel.
 */
using BRITEVEX.ClansChallenges.API.Public.Model;
using System;

namespace BRITEVEX.ClansMascot.Character.Data.Interactor
{
    internal interface IMascotChallengeInfoInteractor : IDisposable
    {
        event Action ModelUpdated;
        ChallengeFullModel GetMascotChallengeData();
    }
}
