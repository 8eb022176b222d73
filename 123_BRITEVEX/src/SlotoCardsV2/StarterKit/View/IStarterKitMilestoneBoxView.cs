/*
 * A clickable milestone box that passes itself to click handlers and carries an integer id.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.StarterKit.View
{
    public interface IStarterKitMilestoneBoxView
    {
        event Action<IStarterKitMilestoneBoxView> OnBoxClicked;

        int Id { get; }
    }
}
