// Stand-in for the in-app API's analytics form of a message's content kind (BRITEVEX.InApp.API.Analytics.ContentTypeConverter).
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.InApp.API.Analytics
{
    public static class ContentTypeConverter
    {
        public static string Convert(UserMessageModel message) => message?.ContentType.ToString();
    }
}
