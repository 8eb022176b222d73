/*
 * A language as a display name paired with an identifier such as "en".
 */
using Newtonsoft.Json.Linq;
using SF.Common.Settings;
using SF.Core;
using Monosyne;

namespace BRITEVEX.MultiLanguage.Model
{
    public class Language
    {
        public string DisplayName;
        public string Identifier;
    }
}
