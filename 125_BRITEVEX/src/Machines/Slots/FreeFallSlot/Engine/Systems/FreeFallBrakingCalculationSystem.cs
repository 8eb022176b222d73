/*
 * Turns each entity with braking calculation info and a reel index into a planned stop. It
 * computes how long that reel's stop easing must run to cover the distance to the entity's target
 * line. It then attaches the braking interpolation, final position, final enumeration index,
 * position in reel and flags. Removing the calculation info afterwards means each entity is
 * handled once. The constructor precomputes, per reel, how far the stop easing travels at unit
 * speed over unit time, and that distance scales every braking time. Enumeration indexes are
 * shifted by the line count.
 */
using Monosyne;
using Monosyne.Entities;
using Monosyne.Utils;
using ReelsEngine;
using ReelsEngine.Components;
using System;
using Index = Monosyne.Entities.Index;

namespace BRITEVEX.Machines.Slots.FreeFallSlot.Engine.Systems
{
  internal class FreeFallBrakingCalculationSystem : AbstractSystem
  {
    private Index brakingInfoIndex;
    private Index reelIndex;
    private Index enumerationIndex;
    private Index lineIndex;

    private Filter brakingInfoFilter;

    private IArrayHolder<Entity> stoppable;
    private InternalReelsConfig config;
    private IIconEnumerator iconEnumerator;
    private IntegrationHelper integrationHelper;

    /// <summary>
    /// Per reel, the distance the stop easing covers from unit velocity to zero over unit time;
    /// fixed after construction.
    /// </summary>
    private float[] integratedDest;
    /// <summary>
    /// Per-reel scratch for braking durations, replaced by a zeroed array after any update that
    /// processed entities.
    /// </summary>
    private float[] integratedTime;

    /// <summary>
    /// Step given to the integrator when precomputing integratedDest.
    /// </summary>
    const float INTEGRATION_PRECISION = 0.0001f;

    public FreeFallBrakingCalculationSystem(global::Monosyne.Entities.Engine engine,
      InternalReelsConfig config,
      IIconEnumerator iconEnumerator) 
      : base(engine)
    {
      this.config = config;
      this.iconEnumerator = iconEnumerator;
      this.integrationHelper = new IntegrationHelper();

      integratedTime = new float[config.ReelCount];
      integratedDest = new float[config.ReelCount];

      for (int i = 0; i < config.ReelCount; ++i)
      {
        var interp = new VelocityInterpolation().WithParameters(1.0f, Vector2D.One, Vector2D.Zero, Vector2D.LinearInterpolation)
          .WithTimeFunction(config.GetStopEasing(i));
        integratedDest[i] = integrationHelper.Integrate(interp, INTEGRATION_PRECISION);
      }

      this.lineIndex = engine.GetComponentIndex(ComponentNames.LineIndex);
      this.brakingInfoIndex = engine.GetComponentIndex(ComponentNames.BrakingCalculationInfo);
      this.reelIndex = engine.GetComponentIndex(ComponentNames.ReelIndex);
      this.enumerationIndex = engine.GetComponentIndex(ComponentNames.EnumerationIndex);
      this.brakingInfoFilter = engine.GetFilterByIndex(brakingInfoIndex, reelIndex);
      this.stoppable = engine.GetEntities(brakingInfoFilter);
    }

    public override void Update(GameTime time)
    {
      var entityArray = stoppable.Array;
      for (int i = 0; i < entityArray.Length; ++i)
      {
        var reelIndex = entityArray[i].Get<int>(this.reelIndex);
        var brakingInfo = entityArray[i].Get<BrakingCalculationInfo>(brakingInfoIndex);

        var y = brakingInfo.Position.Y - config.Offset.Y;
        var y1 = entityArray[i].Get<int>(lineIndex) * config.SymbolSize.Y - y;
        var brakingTime = new Vector2D(0, y1).Y / Math.Abs(brakingInfo.Velocity.Y);

        // With zero velocity the division above gives infinity or NaN, so that value is not used.
        if (brakingInfo.Velocity.Y != 0)
        {
        // First estimate: the constant-speed time divided by the unit-curve distance, because an
        // easing that slows down needs longer to cover the same ground.
        integratedTime[reelIndex] = brakingTime / integratedDest[reelIndex];

        var interp = new VelocityInterpolation().WithParameters(1.0f, Vector2D.One, Vector2D.Zero, Vector2D.LinearInterpolation)
          .WithTimeFunction(config.GetStopEasing(reelIndex));
        // Integrates again with step 1 / estimate and rescales the constant-speed time by that
        // result.
        var integratedTimeCurrent = integrationHelper.Integrate(interp, 1/integratedTime[reelIndex]);
        integratedTime[reelIndex] = brakingTime / (integratedTimeCurrent);
        }
        else
        {
          // A stopped symbol keeps the unit duration of the stop-easing curve.
          integratedTime[reelIndex] = 1.0f;
        }
        

        // Eases from the entity's vertical velocity down to zero over the computed duration.
        var brakingInterpolation = new VelocityInterpolation().WithParameters(integratedTime[reelIndex],
              new Vector2D(0, brakingInfo.Velocity.Y), Vector2D.Zero, Vector2D.LinearInterpolation)
          .WithTimeFunction(config.GetStopEasing(reelIndex));

        var line = entityArray[i].Get<int>(this.lineIndex);
        var enumeration = entityArray[i].Get<uint>(this.enumerationIndex);
        // A negative line skips the enumerator mapping but still receives every other component
        // below.
        if (line >= 0) iconEnumerator.SetMappedWinIndex(reelIndex, line, enumeration + (uint)config.LineCount);
        entityArray[i].AddComponent<int>(ComponentNames.PositionInReel, line);
        entityArray[i].AddComponent<bool>(ComponentNames.CalculationReadyFlag, true);
        // Sign of the velocity: 1, -1, or 0 when already stopped; AfterAccelerationSystem acts on
        // any non-zero value.
        entityArray[i].AddComponent<int>(ComponentNames.RelocatedFlag,
          Math.Sign(brakingInfo.Velocity.Y));
        entityArray[i].AddComponent<VelocityInterpolation>(ComponentNames.BrakingInterpolate,
          brakingInterpolation);
        entityArray[i].AddComponent<Vector2D>(ComponentNames.FinalPosition,
          new Vector2D(brakingInfo.Position.X, line * config.SymbolSize.Y + config.Offset.Y));
        entityArray[i].AddComponent<uint>(ComponentNames.FinalEnumerationIndex,
          enumeration + (uint)config.LineCount);

        // Without this component the entity no longer matches this system's filter, so its stop is
        // computed only once.
        entityArray[i].RemoveComponent(ComponentNames.BrakingCalculationInfo);
      }

      // Durations are meant to live only within one update, so the array is reset after any work.
      if (entityArray.Length > 0)
        integratedTime = new float[config.ReelCount];
    }
  }
}
