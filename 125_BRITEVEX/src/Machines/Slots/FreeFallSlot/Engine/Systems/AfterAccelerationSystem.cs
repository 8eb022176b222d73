/*
 * On each update, takes reel entities whose relocated flag is non-zero and stops them. It places
 * each one a symbol height above the reel area's top offset, removes its acceleration
 * interpolation and raises EntityAccelerated for it. The entities come from a filter on the
 * relocated flag component; the filter is built once in the constructor and its array is re-read
 * on every update.
 */
using System;
using Monosyne;
using Monosyne.Entities;
using Monosyne.Utils;
using ReelsEngine;
using ReelsEngine.Components;
using Index = Monosyne.Entities.Index;

namespace BRITEVEX.Machines.Slots.FreeFallSlot.Engine.Systems
{
  internal class AfterAccelerationSystem : AbstractSystem
  {
    private Index relocatedFlagIndex;
    private Index positionIndex;
    private Index velocityIndex;
    private IArrayHolder<Entity> relocatable;
    private Filter relocatableFilter;
    private InternalReelsConfig config;

    public event Action<Entity> EntityAccelerated;

    public AfterAccelerationSystem(global::Monosyne.Entities.Engine entitiesEngine,
      InternalReelsConfig config) 
      : base(entitiesEngine)
    {
      this.config = config;
      this.relocatedFlagIndex = entitiesEngine.GetComponentIndex(ComponentNames.RelocatedFlag);
      this.relocatableFilter = entitiesEngine.GetFilterByIndex(relocatedFlagIndex);
      this.positionIndex = entitiesEngine.GetComponentIndex(ComponentNames.Position);
      this.velocityIndex = entitiesEngine.GetComponentIndex(ComponentNames.Velocity);
      this.relocatable = entitiesEngine.GetEntities(relocatableFilter);
    }

    public override void Update(GameTime time)
    {
      var entityArray = relocatable.Array;
      for (int i = 0; i < entityArray.Length; ++i)
      {
       // FreeFallBrakingCalculationSystem stores the sign of the braking velocity here, so both 1
       // and -1 qualify and 0 is skipped.
       if (entityArray[i].Get<int>(relocatedFlagIndex) != 0)
        {
          entityArray[i].Set<Vector2D>(velocityIndex, new Vector2D(0, 0));
          var position = entityArray[i].Get<Vector2D>(positionIndex);
          // Only Y changes. For example, with Offset.Y 100 and SymbolSize.Y 150, the entity moves
          // to Y -50 and keeps its X.
          position.Y = config.Offset.Y - config.SymbolSize.Y;
          entityArray[i].Set<Vector2D>(positionIndex, position);
          entityArray[i].RemoveComponent(ComponentNames.AccelerationInterpolate);
          // Raised per entity after its reset, so handlers already see zero velocity and the new
          // position.
          if (EntityAccelerated != null)
            EntityAccelerated(entityArray[i]);
        }
      }
    }
  }
}
