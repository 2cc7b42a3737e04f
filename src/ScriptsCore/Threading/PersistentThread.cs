/*
 * Background thread that calls one action repeatedly until aborted, skipping calls while paused.
 */
using System;
using System.Threading;

namespace Assets.ScriptsCore.Threading
{
    public class PersistentThread : ThreadBase
    {
        private Action persistentAction;

        public PersistentThread(Action action, string name) : base(name)
        {
            this.persistentAction = action;
            this.thread = new Thread(this.Run);
        }

        private void Run()
        {
            while (!this.abortEvent.WaitOne(10))
            {
                if (this.pauseEvent.WaitOne(10))
                    continue;
                // Called again after about 20 ms of waiting on each pass; a pause only takes
                // effect between calls.
                this.persistentAction();
            }
        }
    }
}
