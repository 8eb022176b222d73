/*
 * Contract for the background sound view: SetRootNode hands it the scene's root container, and
 * GetPlayer returns an audio player chosen from an identifier together with a spin response.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Core;
using BackgroundSoundConfigure = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BackgroundCore = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Core;

namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Abstract
{
    /// <summary>
    /// Основной интерфейс который управляет представлением
    /// </summary>
    public interface ISoundPresenter
    {
        void SetRootNode(Monosyne.Scene.V3.ContainerNode rootScene);
        Monosyne.AudioPlayers.AbstractPlayer GetPlayer(Identifier identifier, SpinResponseEx response);
    }
}
