// Stand-in for the Monosyne engine's model registry: the count of model kinds a node's model array is sized to.
namespace Monosyne.Models
{
    public class ModelsRegistrator
    {
        public static readonly ModelsRegistrator DefaultModelsRegistrator = new ModelsRegistrator();

        /// <summary>The model kinds registered (none beyond the transform in the stand-in scenes).</summary>
        public int ModelsCount { get; private set; }
    }
}
