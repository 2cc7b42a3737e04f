/*
 * Shared start, stop and pause control for worker threads; subclasses assign the thread and poll
 * abortEvent and pauseEvent in their loops.
 */
using System.Threading;

namespace Assets.ScriptsCore.Threading
{
    public class ThreadBase
    {
        protected ManualResetEvent abortEvent;
        /// <summary>
        /// Set means paused, and Signal clears it to resume.
        /// </summary>
        protected ManualResetEvent pauseEvent;
        protected Thread thread;
        protected object syncLock;
        protected string threadName;

        public ThreadBase(string name)
        {
            this.threadName = name;
            this.pauseEvent = new ManualResetEvent(false);
            this.abortEvent = new ManualResetEvent(false);
        }

        public bool IsAlive
        {
            get
            {
                // False before Start, after the loop exits, or when no thread was assigned.
                return !object.ReferenceEquals(thread, null) && thread.IsAlive;
            }
        }
        public void Start()
        {
            this.thread.Start();
        }

        /// <summary>
        /// Signals the loop to stop and blocks the caller until the thread exits.
        /// </summary>
        public void Abort()
        {
            this.abortEvent.Set();
            this.thread.Join();
        }

        public void Pause()
        {
            this.pauseEvent.Set();
        }

        public void Signal()
        {
            this.pauseEvent.Reset();
        }
    }
}
