/*
 * Contract of a reload command that runs with a language string.
 */
namespace BRITEVEX.MultiLanguage.Command
{
    public interface IApplicationReloadCommand
    {
        void Execute(string language);
    }
}
