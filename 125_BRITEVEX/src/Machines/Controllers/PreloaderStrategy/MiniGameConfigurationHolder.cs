/*
 * Keeps a mini-game configuration together with an XML configuration reader, so that disposing the
 * holder disposes the reader.
 */
using System;
using MinigameEngine.Core.Configuration;
using MinigameEngine.Infrastructure.Configuration;

namespace BRITEVEX.Machines.Controllers.PreloaderStrategy
{
    public class MiniGameConfigurationHolder : IDisposable
    {
        public readonly MiniGameConfiguration Configuration;
        private readonly XmlMiniGameConfigurationReader _reader;

        public MiniGameConfigurationHolder(MiniGameConfiguration configuration, XmlMiniGameConfigurationReader reader)
        {
            Configuration = configuration;
            _reader = reader;
        }

        /// <summary>
        /// Only the reader is disposed; the configuration object is left as it is.
        /// </summary>
        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
