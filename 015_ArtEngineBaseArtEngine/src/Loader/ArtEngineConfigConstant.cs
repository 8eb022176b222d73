/*
 * Component keys whose string values ConfigLoader reads as file paths.
 */
namespace ArtEngine.Base.ArtEngine.Loader {
    
    public class ArtEngineConfigConstant {
        public const string LoadConfig = "LoadConfig";
        public const string RawConfig = "RawConfig";
    }
}
