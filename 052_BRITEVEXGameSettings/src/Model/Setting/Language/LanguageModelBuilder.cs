/*
 * Builds the list of supported languages from a settings payload. It finds the payload's
 * "language" property and treats each property of that object as one language, with its name as
 * the identifier and its value as the display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRITEVEX.GameSettings.Keys;
using BRITEVEX.GameSettings.Model.Builder;

namespace BRITEVEX.GameSettings.Model.Setting.Language
{
  public class LanguageModelBuilder : ILanguageModelBuilder, IModelBuilderBase<Languages>
  {
    #region Constants
    private const string LanguagePropertyName = GameSettingsKeys.Language;
    #endregion Constants

    public Languages Build(object data)
    {
      var result = new Languages();
      var langList = new List<Language>();
      // First throws InvalidOperationException when the payload has no "language" property.
      var langProp = JObject.FromObject(data).Properties().First(p => p.Name == LanguagePropertyName);

      // Round-tripping through a JSON string gives a parsed object, and Parse throws unless the
      // value is a JSON object. For example, {"EN":"English"} yields Identifier "en" and
      // DisplayName "English".
      var langProps = JObject.Parse(JsonConvert.SerializeObject(langProp.Value)).Properties();

      foreach (var langProp1 in langProps)
      {
        langList.Add(new Language()
        {
          Identifier = langProp1.Name.ToLowerInvariant(),
          DisplayName = langProp1.Value.ToString()
        });
      }
      result.SupportedLanguages = langList.ToArray();
      return result;
    }
  }

  public class Languages
  {
    public Language[] SupportedLanguages;
  }

  public class Language
  {
    public string Identifier;
    public string DisplayName;
  }
}
