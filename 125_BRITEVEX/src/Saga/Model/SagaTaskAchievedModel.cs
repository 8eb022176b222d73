/*
 * Immutable holder for the id of an achieved task.
 */
using BRITEVEX.Saga.Dto;

namespace BRITEVEX.Saga.Model
{
  public class SagaTaskAchievedModel
  {
    public readonly string TaskId;

    public SagaTaskAchievedModel(string taskId)
    {
      TaskId = taskId;
    }
  }
}
