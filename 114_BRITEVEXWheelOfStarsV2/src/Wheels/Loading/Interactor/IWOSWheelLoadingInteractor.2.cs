/*
 * Declares one parameterless asynchronous load that resolves to a bool.
 */
namespace BRITEVEX.WheelOfStarsV2.Wheels.Loading.Interactor
{
    using System.Threading.Tasks;

    public interface IWOSWheelLoadingInteractor
    {
        Task<bool> LoadImages();
    }
}
