/*
 * Fetches the short profiles of the given user ids asynchronously; disposable.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Profile.API.Model;

namespace BRITEVEX.Profile.ShortProfile.Interactor
{
    public interface IShortProfileInteractor : IDisposable
    {
        Task<ShortProfileInfoList> GetShortProfileList(string[] userIds);
    }
}
