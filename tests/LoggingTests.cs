/*
 * Checks that the core assertion helpers and CLog write to the log only when something fails. Each
 * failed check becomes an "Error: ASSERT FAILED: " line and warnings become "Warning: " lines.
 * CoreAssert is an alias so these calls do not collide with Xunit.Assert. Host is reset before and
 * after each test, and errors are expected here.
 */
using System;
using System.IO;
using Assets.ScriptsCore.Logging;
using Assets.ScriptsCore.Test;
using UnityEngine;
using Xunit;
using CoreAssert = Assets.ScriptsCore.Test.Assert;

namespace Assets.Tests
{
	public class LoggingTests : IDisposable
	{
		public LoggingTests()
		{
			Host.Reset();
		}

		public void Dispose()
		{
			Host.Reset();
		}

		[Fact]
		public void PassingAssertsLogNothing()
		{
			var parent = new GameObject("Parent");
			new GameObject("Child").transform.SetParent(parent.transform);
			// GetTempFileName creates an empty file, so FileAssert.Exists passes; the file is
			// deleted afterwards.
			var file = Path.GetTempFileName();

			CoreAssert.AreEqual(1, 1);
			CoreAssert.AreEqual(null, null);
			CoreAssert.IsTrue(true, "unused");
			CoreAssert.IsValid(new Vector3(1, 2, 3));
			CoreAssert.HasChild(parent.transform, "Child");
			CoreAssert.HasComponent<Transform>(parent);
			FileAssert.Exists(file);
			File.Delete(file);

			// An empty log shows that none of the passing checks wrote anything.
			Xunit.Assert.Empty(Host.Log);
		}

		[Fact]
		public void FailuresLogTheirErrorsAndWarningsLogWarnings()
		{
			var parent = new GameObject("Parent");

			CoreAssert.AreEqual(1, 2);
			CoreAssert.IsNotNull(null, "needs a value");
			CoreAssert.IsValid(new Vector3(float.NaN, 0, 0));
			// The lambda's text is added right after the fixed message, leading space included.
			CoreAssert.IsFalse(true, () => " because");
			CoreAssert.HasChild(parent.transform, "Missing");
			FileAssert.Exists("missing.txt");
			CLog.AppErrorFormat("App failed: {0}", 7);
			CLog.Error(parent, "Plain error");
			CLog.AppWarning("App warned");

			// The whole log is compared in order, so each call produces exactly one line in call
			// order and nothing else is logged.
			Xunit.Assert.Equal(new[]
			{
				"Error: ASSERT FAILED: 2 does not match expected value 1.",
				"Error: ASSERT FAILED: needs a value",
				"Error: ASSERT FAILED: Invalid vector.",
				"Error: ASSERT FAILED: Condition should evaluate to false. because",
				"Error: ASSERT FAILED: Parent is missing a child object named Missing",
				"Error: ASSERT FAILED: File with name 'missing.txt' does not exist. ",
				"Error: App failed: 7",
				"Error: Plain error",
				"Warning: App warned"
			}, Host.Log);
		}
	}
}
