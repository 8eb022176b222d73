/*
 * Awaits a task and wraps its value in a MachinesRequestResult. If the task fails, its exception
 * propagates.
 */
namespace BRITEVEX.Machines.Utils {
  using System.Threading.Tasks;

  using BRITEVEX.Machines.Networking.Common;

  public static class TaskExtensions {
    public static async Task<MachinesRequestResult<T>> AsMachinesRequestResult<T>(this Task<T> task) {
      return new MachinesRequestResult<T>(await task);
    }
  }
}
