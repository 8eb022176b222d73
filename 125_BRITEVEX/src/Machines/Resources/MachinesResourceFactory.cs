/*
 * Loads machine resources. Paths that start with the first game id are sent to the extra content
 * provider, and polyline sheets are read from the config folder.
 */
using System;
using ContentSystem;
using ContentSystem.Resources;
using Monosyne;
using Monosyne.Media;
using Monosyne.Polyline;

namespace BRITEVEX.Machines.Resources
{
    public class MachinesResourceFactory : ResourceFactory
    {
        public MachinesContentProvider MachinesContentProvider;
        private readonly Game _game;
        private string[] _gameIds;

        public MachinesResourceFactory(MachinesContentProvider contentProvider, Game game, string[] gameIds) : base(contentProvider)
        {
            _game = game;
            MachinesContentProvider = contentProvider;
            _gameIds = gameIds;
        }

        protected override ContentNode GetContentNode(string fullPath)
        {
            // The prefix test uses only the first game id and requires it at index 0. The first
            // four characters are then cut whatever the id's length, so "123/a/b" becomes "a/b".
            if (_gameIds.Length > 0 && fullPath.IndexOf(_gameIds[0]) == 0)
            {
                var path = fullPath.Substring(4, fullPath.Length - 4);
                // Convert.ToInt16 throws for an id that is not a number in short range.
                return MachinesContentProvider.GetProvider(Convert.ToInt16(_gameIds[0])).Get(PathUtils.GetFolderPath(path));
            }
            
            return base.GetContentNode(fullPath);
        }

        public PolylineSheet LoadPolylineSheet(string filename)
        {
            var polylineSheetPath = GetConfigFolder() + "/" + filename;
            
            // A sheet that Load already returns is used; otherwise the raw stream is parsed, and a
            // missing stream gives null.
            var loadPolylineSheet = Load<PolylineSheet>(polylineSheetPath);
            if (loadPolylineSheet != null)
                return loadPolylineSheet;
        
            var stream = OpenStream(polylineSheetPath);

            if (stream == null)
            {
                return null;
            }

            var sheet = _game.MediaProviders.GetProvider<IResourceProvider>().GetPolylineSheet(stream);
            stream.Dispose();
            return sheet;
        }

        public string GetConfigFolder()
        {
            return MachinesContentProvider.GetConfigFolder();
        }
    }
}
