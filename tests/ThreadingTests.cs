/*
 * Xunit tests for TaskManager, PersistentThread and ActionThread. FramesUntil keeps advancing Host
 * frames so that completion callbacks run on the test thread, while workers run on their own
 * threads. Host is reset before and after each test so no thread state carries over.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Assets.ScriptsCore.Threading;
using UnityEngine;
using Xunit;

namespace Assets.Tests
{
	public class ThreadingTests : IDisposable
	{
		public ThreadingTests()
		{
			Host.Reset();
		}

		public void Dispose()
		{
			Host.Reset();
		}

		/// <summary>
		/// Returns once the condition holds or 5000 ms have passed; it doesn't fail on timeout
		/// itself, the assertions that follow do. The short sleep lets worker threads progress
		/// between frames.
		/// </summary>
		private static void FramesUntil(Func<bool> done)
		{
			var clock = Stopwatch.StartNew();
			while (!done() && clock.ElapsedMilliseconds < 5000)
			{
				Host.Frame();
				Thread.Sleep(5);
			}
		}

		[Fact]
		public void TaskManagerRunsATaskOffTheMainThreadAndCompletesItOnUpdate()
		{
			var manager = new GameObject("Tasks").AddComponent<TaskManager>();
			var mainThread = Thread.CurrentThread.ManagedThreadId;
			// Starting at the main thread's id makes the NotEqual check fail if the task body
			// never runs.
			var worker = mainThread;
			var result = 0;
			var completedOn = 0;
			var task = Task<int>.Create(() =>
			{
				worker = Thread.CurrentThread.ManagedThreadId;
				return 42;
			});
			// The success callback must run on the main thread, which happens during the Host
			// frames.
			task.OnSuccess(r =>
			{
				result = r;
				completedOn = Thread.CurrentThread.ManagedThreadId;
			});
			var failed = false;
			// A throwing task ends Faulted, with its exception kept and the failure callback run.
			var failing = Task.Create(() => { throw new InvalidOperationException("broken"); }).OnFailure(() => failed = true);

			manager.Enqueue(task);
			manager.Enqueue(failing);
			FramesUntil(() => result != 0 && failed);

			Assert.Equal(42, result);
			Assert.NotEqual(mainThread, worker);
			Assert.Equal(mainThread, completedOn);
			Assert.Equal(TaskStatus.Faulted, failing.Status);
			Assert.Equal("broken", failing.Exception.Message);
		}

		[Fact]
		public void APersistentThreadRepeatsItsActionAndPauseStopsItUntilSignal()
		{
			var count = 0;
			// The action runs on another thread, so the counter is updated with Interlocked and
			// read with Volatile.
			var thread = new PersistentThread(() => Interlocked.Increment(ref count), "Persistent");
			thread.Start();
			try
			{
				FramesUntil(() => Volatile.Read(ref count) >= 3);
				Assert.True(thread.IsAlive);

				thread.Pause();
				// The first wait lets an iteration already under way finish before sampling; the
				// longer wait after it must add no increments.
				Thread.Sleep(60);
				var paused = Volatile.Read(ref count);
				Thread.Sleep(120);
				Assert.Equal(paused, Volatile.Read(ref count));

				thread.Signal();
				FramesUntil(() => Volatile.Read(ref count) > paused + 2);
				Assert.True(Volatile.Read(ref count) > paused + 2);
			}
			finally
			{
				// Aborting in finally keeps the thread from outliving a failing test.
				thread.Abort();
			}

			Assert.False(thread.IsAlive);
		}

		[Fact]
		public void APausedActionThreadRunsNoTaskUntilSignalled()
		{
			var thread = new ActionThread("Actions");
			thread.Start();
			try
			{
				thread.Pause();
				Thread.Sleep(30);
				thread.Enqueue(Task.Create(() => { }));
				Thread.Sleep(120);
				// While paused, a queued task stays pending.
				Assert.Equal(1, thread.NumberOfPendingTasks());

				thread.Signal();
				FramesUntil(() => thread.HasTasks());
				Assert.Equal(0, thread.NumberOfPendingTasks());
				Task done;
				Assert.True(thread.TryGetCompletedTask(out done));
				Assert.Equal(TaskStatus.Success, done.Status);

				var running = new ManualResetEventSlim();
				var release = new ManualResetEventSlim();
				// While this task blocks the worker, a second Enqueue must still return at once
				// and leave its task pending, so enqueueing doesn't wait for the running task.
				thread.Enqueue(Task.Create(() => { running.Set(); release.Wait(2000); }));
				Assert.True(running.Wait(2000));
				var clock = Stopwatch.StartNew();
				thread.Enqueue(Task.Create(() => { }));
				Assert.Equal(1, thread.NumberOfPendingTasks());
				Assert.True(clock.ElapsedMilliseconds < 1000);
				release.Set();
			}
			finally
			{
				thread.Abort();
			}
		}
	}
}
