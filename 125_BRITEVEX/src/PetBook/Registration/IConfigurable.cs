/*
 * Generic contract that accepts a config whose type must implement IConfig.
 */
namespace BRITEVEX.PetBook.Registration
{
    public interface IConfigurable<T>
        where T : IConfig
    {
        void SetConfig(T config);
    }
}
