/*
 * Typed task: Run stores the function's return value in Result on the worker thread, and Complete
 * passes that value to the OnSuccess callback, so Create(() => 42).OnSuccess(r => ...) receives
 * 42.
 */
using System;

namespace Assets.ScriptsCore.Threading
{
    public class Task<TResult> : Task
    {
        public TResult Result;

        private Func<TResult> onTypedAction;
        private Action<TResult> onTypedSuccess;

        public Task(Func<TResult> func)
        {
            this.onTypedAction = func;
        }

        public static Task<TResult> Create(Func<TResult> func)
        {
            return new Task<TResult>(func);
        }

        /// <summary>
        /// Returns the base type, so only OnFailure can be chained afterwards.
        /// </summary>
        public Task OnSuccess(Action<TResult> action)
        {
            onTypedSuccess = action;
            return this;
        }

        /// <summary>
        /// Replaces the base Run entirely; Result keeps its default value when the function throws.
        /// </summary>
        public override void Run()
        {
            Status = TaskStatus.Pending;

            try {
                Result = onTypedAction();
            } catch (Exception ex) {
                Status = TaskStatus.Faulted;
                Exception = ex;
                return;
            }
            Status = TaskStatus.Success;
        }

        public override void Complete()
        {
            if (Status == TaskStatus.Faulted && !object.ReferenceEquals(this.onFailure, default(Action)))
                this.onFailure();
            if (Status == TaskStatus.Success && !object.ReferenceEquals(this.onTypedSuccess, null))
                this.onTypedSuccess(Result);
        }
    }
}
