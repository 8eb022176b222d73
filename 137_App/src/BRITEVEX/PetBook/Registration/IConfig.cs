namespace BRITEVEX.PetBook.Registration
{
    /// <summary>A book component's configuration: the mark that lets a component be registered by its config (IConfigurable).</summary>
    public interface IConfig
    {
    }
}
