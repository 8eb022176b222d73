// The tutorial feature's step data model: the step's data type (TutorialStepDataType) and its data, read as the type
// the step's controller expects.
namespace BRITEVEX.Tutorial.Api.Model
{
    public class StepDataModel
    {
        public static readonly StepDataModel Empty = new StepDataModel(string.Empty, StepDataBase.Empty);

        private readonly StepDataBase _data;

        public StepDataModel(string dataType, StepDataBase data)
        {
            DataType = dataType;
            _data = data;
        }

        public string DataType { get; }

        /// <summary>The data as T, or null when it is of another type.</summary>
        public T GetData<T>() where T : StepDataBase => _data as T;
    }
}
