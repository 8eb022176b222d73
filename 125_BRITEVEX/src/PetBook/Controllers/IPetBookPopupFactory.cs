/*
 * Opens and tracks the pet book popup, shows info and error popups, and loads module resources. It
 * raises events around resource loading, popup creation and closing.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.PetBook.Models;
using BRITEVEX.PetBook.View;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.PetBook.Controllers
{
    public interface IPetBookPopupFactory : IControllerBase, IDisposable
    {
        PetBookPopup GetOpenedPetBookPopup();
        /// <summary>
        /// All parameters are optional: openStore is false, startPage is null and onCreate is null.
        /// </summary>
        Task OpenPetBookInternal(bool openStore = false, PageModel startPage = null, Action<PetBookPopup> onCreate = null);
        Task ShowInfoPages();
        Task ShowErrorPopup(bool shouldBackToLobby, string popupBody);
        Task<bool> LoadModuleResources();

        event Action OnLoadedModuleResources;
        event Action BeforeCreatingPetBookPopup;
        event Action<PetBookPopup> OnPetBookPopupCreated;
        event Action<PetBookPopup> OnPetBookPopupClose;
    }
}
