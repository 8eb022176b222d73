/*
 * Declares a disposable resource store that loads art asynchronously under the scene and popup
 * root nodes, returns typed nodes by name and message, and removes resources by name.
 */
using Monosyne.Scene.V3;
using System;
using System.Threading.Tasks;

namespace ArtEngine.Core.ArtEngine.Contract
{
    public interface IResourceManager : IDisposable
    {
        Task LoadArt(object dataRes, AbstractNode contextRootScene, AbstractNode contextPopupsRootScene, System.Threading.CancellationToken token);

        T GetNode<T>(string name, IDataMessage message) where T : AbstractNode;

        void RemoveResource(string name);
    }
}
