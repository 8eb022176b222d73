// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.ResourceReference is used here but not held by this program.
// A feature's reference to one scene object: Create loads the instance from its source; disposing lets it go.
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new
{
    public class ResourceReference : IDisposable
    {
        public ResourceReference(SceneObjectResourceSource source)
        {
            ResourceSource = source;
        }

        public SceneObjectResourceSource ResourceSource { get; }

        /// <summary>The loaded scene object (null until Create, and after Dispose).</summary>
        public AbstractNode Instance { get; private set; }

        /// <summary>The loaded scene object as a control (its state machine is what features drive).</summary>
        public ControlNode ControlInstance => Instance as ControlNode;

        /// <summary>Loads the instance from the source, once.</summary>
        public void Create()
        {
            if (Instance == null)
                Instance = ResourceSource.CreateInstance();
        }

        public void Dispose()
        {
            Instance = null;
        }
    }
}
