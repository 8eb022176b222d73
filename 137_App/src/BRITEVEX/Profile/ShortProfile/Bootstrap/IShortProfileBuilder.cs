/*
 * Declares one build step whose presentation result is the ShortProfileInfoList for the user ids
 * in the params.
 */
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.Viper;

namespace BRITEVEX.Profile.ShortProfile.Bootstrap
{
    /// <summary>Builds the presentation that fetches short profiles.</summary>
    public interface IShortProfileBuilder
    {
        PresentationRootWithResult<ShortProfileInfoList> Build(ShortProfileGettingParams profileGettingParams);
    }
}
