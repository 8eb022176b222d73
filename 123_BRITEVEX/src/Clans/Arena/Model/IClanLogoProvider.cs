/*
 * Declares a disposable logo provider that prepares logo images asynchronously, reports whether
 * they are ready, and returns a sprite node by id.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.Clans.Arena.Model
{
    public interface IClanLogoProvider: IDisposable
    {
        Task PrepareLogoImages();

        bool IsLogoImagesPrepared { get; }

        SpriteReferenceNode GetLogoImage(string id);
    }
}
