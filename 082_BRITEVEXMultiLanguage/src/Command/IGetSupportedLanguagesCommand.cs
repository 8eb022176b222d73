/*
 * Asynchronously supplies the array of supported Language values.
 */
namespace BRITEVEX.MultiLanguage.Command
{
    using System.Threading.Tasks;
    using BRITEVEX.MultiLanguage.Model;

    public interface IGetSupportedLanguagesCommand
    {
        Task<Language[]> Execute();
    }
}
