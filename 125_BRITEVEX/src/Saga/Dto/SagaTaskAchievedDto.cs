using SF.Common.Dto;

namespace BRITEVEX.Saga.Dto
{
  /// <summary>
  /// Server notice of an achieved task.
  /// </summary>
  public class SagaTaskAchievedDto : IDto
  {
    public string taskId;
  }
}
