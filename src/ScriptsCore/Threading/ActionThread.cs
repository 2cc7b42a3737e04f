/*
 * Background worker that runs queued Task objects one at a time and moves each finished one to a
 * second queue for the main thread to collect. Each queue is locked on its own instance, so
 * Enqueue and TryGetCompletedTask can be called from other threads while Run is working.
 */
using System.Collections.Generic;
using System.Threading;

namespace Assets.ScriptsCore.Threading
{
    public class ActionThread : ThreadBase
    {
        private Queue<Task> workQueue;
        private Queue<Task> completeQueue;

        public ActionThread(string name)
            : base(name)
        {
            this.workQueue = new Queue<Task>();
            this.completeQueue = new Queue<Task>();
            // The thread is only created here; ThreadBase.Start must be called before any task
            // runs.
            this.thread = new Thread(this.Run);
        }

        public void Enqueue(Task task)
        {
            lock (this.workQueue)
                this.workQueue.Enqueue(task);
        }

        public void Enqueue<T>(Task<T> task)
        {
            lock (this.workQueue)
                this.workQueue.Enqueue(task);
        }

        /// <summary>
        /// Dequeues at most one task per call, and returns false with a null task when nothing has
        /// completed.
        /// </summary>
        public bool TryGetCompletedTask(out Task task)
        {
            task = null;
            lock (this.completeQueue) {
                if (this.completeQueue.Count > 0)
                    task = this.completeQueue.Dequeue();
            }
            return !object.ReferenceEquals(task, null);
        }

        public int NumberOfPendingTasks()
        {
            lock (this.workQueue)
                return this.workQueue.Count;
        }

        public int NumberOfCompletedTasks()
        {
            lock (this.completeQueue)
                return this.completeQueue.Count;
        }

        /// <summary>
        /// Counts only completed tasks waiting to be collected, not pending work.
        /// </summary>
        public bool HasTasks()
        {
            lock (this.completeQueue)
                return this.completeQueue.Count != 0;
        }

        private void Run() {
            // Each pass waits about 10 ms for abort, then about 10 ms on the pause check when not
            // paused, before handling one task, so at best about one task runs per 20 ms plus its
            // run time.
            while (!this.abortEvent.WaitOne(10)) {
                if (this.pauseEvent.WaitOne(10))
                    continue;
                this.ProcessItems();
            }
        }

        private void ProcessItems() {
            Task task = null;
            lock (this.workQueue) {
                if (this.workQueue.Count > 0) {
                    task = this.workQueue.Dequeue();
                }
                else
                    return;
            }
            // Runs outside the lock, so callers can keep enqueuing while a long task executes;
            // Task.Run stores the task's own exceptions.
            task.Run();
            lock (this.completeQueue)
                this.completeQueue.Enqueue(task);
        }
    }
}
