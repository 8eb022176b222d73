// Stand-in for the framework's error texts contract (BRITEVEX.Viper.Extensions.ErrorHandlingV2.Interactor): the texts a
// feature's generic error popup shows.
using SF.Common.Utils;

namespace BRITEVEX.Viper.Extensions.ErrorHandlingV2.Interactor
{
    public interface IGenericErrorTextsProvider
    {
        PopupTextDescriptor GenericDescriptor { get; }
    }
}
