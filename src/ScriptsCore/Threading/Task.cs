/*
 * Base unit of work for the worker threads: Run executes the action on the worker and records
 * Status and any Exception, then Complete invokes the failure or success callback, which
 * TaskManager does on the main thread.
 */
using System;

namespace Assets.ScriptsCore.Threading
{
    public abstract partial class Task : ITask
    {
        private Action onAction;
        private Action onSuccess;
        protected Action onFailure;

        protected Task()
        {

        }

        protected Task(Action action)
        {
            this.onAction = action;
        }
        
        public Exception Exception { get; set; }
        public TaskStatus Status { get; set; }

        /// <summary>
        /// Wraps a plain action in a Task&lt;VoidTask&gt;, so it goes through the typed Run and
        /// Complete path with default(VoidTask) as its result.
        /// </summary>
        public static Task Create(Action action)
        {
            return new Task<VoidTask>(() => {
                action();
                return default(VoidTask);
            }); 
        }

        /// <summary>
        /// Returns this, so the callback can be chained after Create.
        /// </summary>
        public Task OnFailure(Action action)
        {
            onFailure = action;
            return this;
        }

        public virtual void Run()
        {
            Status = TaskStatus.Pending;

            // Exceptions from the action are stored rather than rethrown, and Status becomes
            // Faulted.
            try {
                if (!object.ReferenceEquals(this.onAction, null))
                    this.onAction();
            } catch (Exception ex) {
                Status = TaskStatus.Faulted;
                Exception = ex;
                return;
            }
            Status = TaskStatus.Success;
            if (!object.ReferenceEquals(this.onSuccess, null))
                this.onSuccess(); 
        }

        public virtual void Complete()
        {
            if (this.Status == TaskStatus.Faulted && !object.ReferenceEquals(this.onFailure, null))
                this.onFailure();
            if (this.Status == TaskStatus.Success && !object.ReferenceEquals(this.onSuccess, null))
                this.onSuccess();
        }
    }
}
