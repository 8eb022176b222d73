/*
 * Opens the language selector; the string names what triggered it.
 */
namespace BRITEVEX.MultiLanguage.Command
{
    using System.Threading.Tasks;

    internal interface IOpenLanguageSelectorCommand
    {
        Task Execute(string triggerSource);
    }
}
