/*
 * Video button view contract: set or toggle the button, and raise an event on interaction.
 */
using System;

namespace BRITEVEX.FeatureInfo.API
{
    public interface IFeatureInfoVideoContentView
    {
        void SetVideoButton(bool enabled);
        void ToggleVideoButton(bool enabled);
        
        event Action OnVideoButtonInteraction;
    }
}
