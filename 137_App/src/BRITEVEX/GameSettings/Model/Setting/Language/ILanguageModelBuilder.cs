using BRITEVEX.GameSettings.Model.Builder;

namespace BRITEVEX.GameSettings.Model.Setting.Language
{
    /// <summary>
    /// Builds the supported languages from the "language" settings block (052's LanguageModelBuilder); 082 asks
    /// IGameSettingsApi for that block with it.
    /// </summary>
    public interface ILanguageModelBuilder : IModelBuilderBase<Languages>
    {
    }
}
