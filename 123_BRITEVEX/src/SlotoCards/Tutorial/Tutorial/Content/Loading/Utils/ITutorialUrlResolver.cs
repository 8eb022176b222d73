/*
 * Callers that omit pageCount pass 3, since the default value is compiled into the call.
 */
using BRITEVEX.SlotoCards.Tutorial.API;

namespace BRITEVEX.SlotoCards.Tutorial.Tutorial.Content.Loading.Utils
{
    interface ITutorialUrlResolver
    {
        string[] GetTutorialUrls(TutorialParameters parametersd, int pageCount = 3);
    }
}
