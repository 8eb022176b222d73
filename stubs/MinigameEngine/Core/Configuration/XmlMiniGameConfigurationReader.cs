// Stand-in for the mini-game engine's configuration reader (MinigameEngine.Core.Configuration.XmlMiniGameConfigurationReader):
// it reads the stream given (a bonus's config.xml) into the configuration the callers use, its elements named as the
// configuration's members (System.Xml.Serialization).

namespace MinigameEngine.Core.Configuration
{
    public partial class XmlMiniGameConfigurationReader
    {
        private readonly global::System.IO.Stream _stream;
        public XmlMiniGameConfigurationReader() { }
        public virtual void Dispose() { }
        public virtual global::MinigameEngine.Core.Configuration.MiniGameConfiguration Read() =>
            (MiniGameConfiguration)new global::System.Xml.Serialization.XmlSerializer(typeof(MiniGameConfiguration)).Deserialize(_stream);
        public XmlMiniGameConfigurationReader(global::System.IO.Stream stream) { _stream = stream; }
    }
}
