// Stand-in for the in-app API's analytics form of a message's action data (BRITEVEX.InApp.API.Analytics.ActionDataConverter).
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.InApp.API.Analytics
{
    public static class ActionDataConverter
    {
        public static string Convert(UserMessageModel message) => message?.Data?.ActionData ?? message?.ActionData;
    }
}
