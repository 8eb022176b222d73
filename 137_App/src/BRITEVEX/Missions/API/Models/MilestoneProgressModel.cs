using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Missions.API.Models
{
    /// <summary>A mission milestone's tasks with their progress. Empty is the one instance of no milestone.</summary>
    public class MilestoneProgressModel
    {
        public static readonly MilestoneProgressModel Empty = new MilestoneProgressModel(new TaskInfoModel[0]);

        public MilestoneProgressModel(IEnumerable<TaskInfoModel> tasks)
        {
            Tasks = tasks.ToArray();
        }

        public TaskInfoModel[] Tasks { get; }
    }
}
