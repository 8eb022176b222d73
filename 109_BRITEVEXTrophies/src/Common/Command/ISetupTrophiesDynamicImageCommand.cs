/*
 * Contract that takes an image URL and a callback receiving the AbstractNode for that image.
 */
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.Trophies.Common.Command
{
    public interface ISetupTrophiesDynamicImageCommand
    {
        void Setup(string imageUrl, Action<AbstractNode> setImageAction);
    }
}
