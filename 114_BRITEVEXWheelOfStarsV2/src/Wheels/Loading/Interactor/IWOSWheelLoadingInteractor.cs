/*
 * Preloads the wheel images and reports whether every one loaded.
 */
using System.Threading.Tasks;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Loading.Interactor
{
    internal interface IWOSWheelLoadingInteractor
    {
        Task<bool> LoadImages();
    }
}
