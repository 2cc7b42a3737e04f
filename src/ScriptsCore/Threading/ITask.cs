/*
 * Declares a runnable task with a separate completion step, plus a three-value status.
 */
namespace Assets.ScriptsCore.Threading {

    public interface ITask {
        void Run();

        void Complete();
    }

    public enum TaskStatus {
        Pending,
        Faulted,
        Success
    }
}
