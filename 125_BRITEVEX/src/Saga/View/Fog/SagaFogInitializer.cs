/*
 * Divides the fog holder into a 14-column by 6-row grid and drops 3 cells at each corner, leaving
 * 72 cells. Each cell is assigned to its nearest step, giving a map from step id to the cells over
 * that step. Step positions are scaled and shifted into fog-holder coordinates. Distance is
 * measured from the step point to the cell rectangle. _cloudSize is set in CreateCloudsMap and
 * read by the helpers, so they only work after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using BRITEVEX.Saga.Assets;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using SF.Common.Utils;

namespace BRITEVEX.Saga.View.Fog
{
  public class SagaFogInitializer : ISagaFogInitializer
  {
    /// <summary>
    /// Grid cells as (column, row) that get no cloud.
    /// </summary>
    private readonly List<Monosyne.Vector2D> _edgesCoords = new List<Monosyne.Vector2D>
    {
      new Monosyne.Vector2D(0, 0), new Monosyne.Vector2D(0, 1), new Monosyne.Vector2D(1, 0),
      new Monosyne.Vector2D(0, 4), new Monosyne.Vector2D(0, 5), new Monosyne.Vector2D(1, 5),
      new Monosyne.Vector2D(12, 0), new Monosyne.Vector2D(13, 0), new Monosyne.Vector2D(13, 1),
      new Monosyne.Vector2D(13, 4), new Monosyne.Vector2D(12, 5), new Monosyne.Vector2D(13, 5)
    };

    /// <summary>
    /// A cell closer than 70 units to its nearest step counts as right above that step.
    /// </summary>
    private const double StepCloudTolerance = 70f;
    private const int FogLines = 6;
    private const int FogColumns = 14;
    private Monosyne.Size _cloudSize;

    public Dictionary<string, List<SagaCloudViewModel>> CreateCloudsMap(SagaStepModel[] steps, Monosyne.Size fogHolderSize, Monosyne.Vector2D fogHolderPosition, Monosyne.Vector2D stepHolderPosition, float scaleCoefficient)
    {
      // For example, a 1400 by 600 holder gives 100 by 100 cells.
      _cloudSize = new Monosyne.Size(fogHolderSize.Width / FogColumns, fogHolderSize.Height / FogLines);
      Dictionary<string, List<SagaCloudViewModel>> stepsToCloudsModels = new Dictionary<string, List<SagaCloudViewModel>>();
      var models = CreateAllModels();
      foreach (var cloudModel in models)
      {
        // This holds the smallest distance found so far, despite its name.
        var maximumDistance = double.MaxValue;
        // If steps is empty, the cell is filed under the Empty model's StepId.
        var stepUnderCurrentCloud = SagaStepModel.Empty;
        foreach (var step in steps)
        {
          var stepConfig = step.StepConfiguration;
          // Scales the step's configured position, then moves it from step-holder space into
          // fog-holder space.
          var scaledPosX = stepConfig.PositionX * scaleCoefficient + stepHolderPosition.X - fogHolderPosition.X;
          var scaledPosY = stepConfig.PositionY * scaleCoefficient + stepHolderPosition.Y - fogHolderPosition.Y ;
          var distance = DistanceFromStepToCloud(scaledPosX, scaledPosY,   cloudModel);
          // The comparison is strict, so on a tie the earlier step in the array keeps the cell.
          if (distance < maximumDistance)
          {
            maximumDistance = distance;
            stepUnderCurrentCloud = step;
            // This is overwritten whenever a closer step is found, so it ends up describing only
            // the nearest step.
            cloudModel.RightAboveStep = Math.Abs(distance) < StepCloudTolerance;
          }
        }
        if (stepsToCloudsModels.ContainsKey(stepUnderCurrentCloud.StepId))
          stepsToCloudsModels[stepUnderCurrentCloud.StepId].Add(cloudModel);
        else
          stepsToCloudsModels[stepUnderCurrentCloud.StepId] = new List<SagaCloudViewModel>{cloudModel};
      }
      return stepsToCloudsModels;
    }

    private List<SagaCloudViewModel> CreateAllModels()
    {
      var fogClouds = new List<SagaCloudViewModel>();
      for (int i = 0; i < FogColumns; i++)
      {
        for (int j = 0; j < FogLines; j++)
        {
          if (_edgesCoords.Contains(new Monosyne.Vector2D(i, j)))
            continue;
          fogClouds.Add(new SagaCloudViewModel
          {
            PositionX = i*_cloudSize.Width,
            PositionY = j *_cloudSize.Height
          });
        }
      }
      return fogClouds;
    }

    /// <summary>
    /// Each axis takes the gap to the rectangle, or 0 inside it. Example: a cell spanning x 100 to
    /// 200 with the step at x 250 gives max(-150, 0, 50) = 50. If y lies inside the cell, the
    /// result is 50, which is under 70.
    /// </summary>
    private double DistanceFromStepToCloud(float stepX, float stepY, SagaCloudViewModel cloud)
    {
      var distanceX = new[]
      {
        cloud.PositionX - stepX,
        0f,
        stepX - (cloud.PositionX + _cloudSize.Width)
      }.Max();
      var distanceY = new[]
      {
        cloud.PositionY - stepY,
        0f,
        stepY - (cloud.PositionY + _cloudSize.Height)
      }.Max();
      return Math.Sqrt(distanceX * distanceX + distanceY * distanceY);
    }
  }
}
