/*
 * Unity component that owns one ActionThread, starting it in Awake, stopping it in OnDestroy, and
 * completing finished tasks on the main thread in Update.
 */
using UnityEngine;

namespace Assets.ScriptsCore.Threading
{
    public class TaskManager : MonoBehaviour
    {
        private ActionThread actionThread;

        private void Awake()
        {
            actionThread = new ActionThread("TestActionThread");
            actionThread.Start();
        }

        private void Start ()
        {
        }

        private void OnDestroy()
        {
            // Blocks until the worker loop ends, which includes waiting for a task that is already
            // running.
            actionThread.Abort();
        }

        private void Update()
        {
            Task task = null;
            // Completes at most one finished task per frame.
            if (!actionThread.TryGetCompletedTask(out task))
                return;
            task.Complete ();
        }

        public void Enqueue(Task task)
        {
            // The task is dropped if the thread is not running.
            if (actionThread.IsAlive)
                actionThread.Enqueue(task);
        }

        public void Enqueue<T>(Task<T> task)
        {
            if (actionThread.IsAlive)
                actionThread.Enqueue(task);
        }
    }
}
