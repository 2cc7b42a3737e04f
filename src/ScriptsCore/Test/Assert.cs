/*
 * Debug-only assertions that log a Unity error instead of throwing, so a failed check never stops
 * execution. Every public method is marked Conditional("DEBUG"), so its calls, argument
 * expressions included, are removed from builds compiled without the DEBUG symbol. Each check
 * returns early on success; otherwise it passes a message to Error, which appends optional lazily
 * built text and logs it with an optional Unity object as context. Overloads that take a
 * Func<string> defer building a costly message until a check fails.
 */
using System;
using System.Diagnostics;
using Assets.ScriptsCore.Extensions;
using Assets.ScriptsCore.Utility;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace Assets.ScriptsCore.Test
{
    public static class Assert
    {
        /// <summary>
        /// Two nulls count as equal; otherwise expected.Equals(actual) decides, so boxed values of
        /// different types fail, for example AreEqual(1, 1L) logs an error because an Int32 never
        /// equals an Int64.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreEqual(object expected, object actual, Object context = null)
        {
            // Handle nulls correctly
            if (expected == null && actual == null)
            {
                return;
            }
            else if (expected != null && expected.Equals(actual))
            {
                return;
            }
            // Actual is printed first, then expected; a null prints as empty text through
            // string.Format.
            Error(string.Format("ASSERT FAILED: {0} does not match expected value {1}.", actual, expected), context: context);
        }

        /// <summary>
        /// Fails when both are null or when notExpected.Equals(actual) holds; passes when only
        /// notExpected is null.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreNotEqual(object notExpected, object actual, Object context = null)
        {
            // Handle nulls correctly
            if (notExpected == null && actual != null)
            {
                return;
            }
            else if (notExpected != null && !notExpected.Equals(actual))
            {
                return;
            }
            Error(string.Format("ASSERT FAILED: {0} must not be equal to {1}.", actual, notExpected), context: context);
        }

        /// <summary>
        /// Checks reference identity only: two equal but distinct objects fail, and two nulls pass.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreSame(object lo, object ro, Object context = null)
        {
            if (object.ReferenceEquals(lo, ro))
            {
                return;
            }
            Error(string.Format("ASSERT FAILED: {0} does not refer to same object as {1}.", lo, ro), context: context);
        }

        /// <summary>
        /// The same identity check, with the caller's text appended after the standard message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreSame(object lo, object ro, string message, Object context = null)
        {
            if (object.ReferenceEquals(lo, ro))
            {
                return;
            }
            Error(string.Format("ASSERT FAILED: {0} does not refer to same object as {1}. {2}", lo, ro, message), context: context);
        }

        /// <summary>
        /// The lambda runs only on failure, and its result is appended to the message.
        /// </summary>
        [Conditional("DEBUG")]
        public static void AreSame(object lo, object ro, Func<string> lambda, Object context = null)
        {
            if (object.ReferenceEquals(lo, ro))
            {
                return;
            }
            Error(string.Format("ASSERT FAILED: {0} does not refer to same object as {1}.", lo, ro), lambda, context: context);
        }

        /// <summary>
        /// For code paths that must never run; it logs every time it is called.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Fail(Object context = null)
        {
            Error("ASSERT FAILED: Program should not reach this state.", context: context);
        }

        [Conditional("DEBUG")]
        public static void Fail(string message, Object context = null)
        {
            Error("ASSERT FAILED: " + message, context: context);
        }

        /// <summary>
        /// The message is the fixed prefix followed by the lambda's text.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Fail(Func<string> lambda, Object context = null)
        {
            Error("ASSERT FAILED: ", lambda, context);
        }

        /// <summary>
        /// The IsTrue and IsFalse overloads differ only in how the message is built: fixed text,
        /// caller text in its place, or fixed text plus lazily built text.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsTrue(bool condition, Object context = null)
        {
            if (condition)
            {
                return;
            }
            Error("ASSERT FAILED: Condition does not evaluate to 'True'.", context: context);
        }

        [Conditional("DEBUG")]
        public static void IsTrue(bool condition, string message, Object context = null)
        {
            if (condition)
            {
                return;
            }
            Error("ASSERT FAILED: " + message, context: context);
        }

        [Conditional("DEBUG")]
        public static void IsTrue(bool condition, Func<string> lambda, Object context = null)
        {
            if (condition)
            {
                return;
            }
            Error("ASSERT FAILED: Condition does not evaluate to 'True'.", lambda, context: context);
        }

        /// <summary>
        /// Prefixes the message with the owner object's name in parentheses; the owner is separate
        /// from the context object given to the log.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsTrue(bool condition, Object owner, string message, Object context = null)
        {
            if (condition)
            {
                return;
            }
            Error("ASSERT FAILED: " + "(" + owner.name + "): " + message, context: context);
        }

        [Conditional("DEBUG")]
        public static void IsFalse(bool condition, Object context = null)
        {
            if (!condition)
            {
                return;
            }
            Error("ASSERT FAILED: Condition should evaluate to false.", context: context);
        }

        [Conditional("DEBUG")]
        public static void IsFalse(bool condition, string message, Object context = null)
        {
            if (!condition)
            {
                return;
            }
            Error("ASSERT FAILED: " + message, context: context);
        }

        [Conditional("DEBUG")]
        public static void IsFalse(bool condition, Func<string> lambda, Object context = null)
        {
            if (!condition)
            {
                return;
            }
            Error("ASSERT FAILED: Condition should evaluate to false.", lambda, context: context);
        }

        /// <summary>
        /// Because the parameter is typed object, == compares references and Unity's overloaded
        /// null check is not used, so a destroyed UnityEngine.Object that is still referenced
        /// counts as not null.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsNull(object value, Object context = null)
        {
            if (value == null)
            {
                return;
            }
            Error("ASSERT FAILED: Object must be null.", context: context);
        }

        [Conditional("DEBUG")]
        public static void IsNull(object value, string message, Object context = null)
        {
            if (value == null)
            {
                return;
            }
            Error("ASSERT FAILED: " + message, context: context);
        }

        [Conditional("DEBUG")]
        public static void IsNull(object value, Func<string> lambda, Object context = null)
        {
            if (value == null)
            {
                return;
            }
            Error("ASSERT FAILED: Object must be null.", lambda, context);
        }

        /// <summary>
        /// Mirror of IsNull, with the same reference comparison.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsNotNull(object value, Object context = null)
        {
            if (value != null)
            {
                return;
            }
            Error("ASSERT FAILED: Object must NOT be null.", context: context);
        }

        [Conditional("DEBUG")]
        public static void IsNotNull(object value, string message, Object context = null)
        {
            if (value != null)
            {
                return;
            }
            Error("ASSERT FAILED: " + message, context: context);
        }

        [Conditional("DEBUG")]
        public static void IsNotNull(object value, Func<string> lambda, Object context = null)
        {
            if (value != null)
            {
                return;
            }
            Error("ASSERT FAILED: Object must NOT be null.", lambda, context);
        }

        /// <summary>
        /// Validity is decided entirely by MathUtility.IsValid; this method only reports the
        /// outcome.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsValid(UnityEngine.Vector3 v, UnityEngine.Object context = null)
        {
            if (MathUtility.IsValid(v))
            {
                return;
            }
            Error("ASSERT FAILED: Invalid vector.", context: context);
        }

        [Conditional("DEBUG")]
        public static void IsValid(UnityEngine.Vector3 v, string message, UnityEngine.Object context = null)
        {
            if (MathUtility.IsValid(v))
            {
                return;
            }
            Error("ASSERT FAILED: " + message, context: context);
        }

        [Conditional("DEBUG")]
        public static void IsValid(UnityEngine.Vector3 v, Func<string> lambda, UnityEngine.Object context = null)
        {
            if (MathUtility.IsValid(v))
            {
                return;
            }
            Error("ASSERT FAILED: Invalid vector.", lambda, context: context);
        }

        /// <summary>
        /// Same pattern as the vector checks, applied to quaternions.
        /// </summary>
        [Conditional("DEBUG")]
        public static void IsValid(UnityEngine.Quaternion q, UnityEngine.Object context = null)
        {
            if (MathUtility.IsValid(q))
            {
                return;
            }
            Error("ASSERT FAILED: Invalid quaternion.", context: context);
        }

        [Conditional("DEBUG")]
        public static void IsValid(UnityEngine.Quaternion q, string message, UnityEngine.Object context = null)
        {
            if (MathUtility.IsValid(q))
            {
                return;
            }
            Error("ASSERT FAILED: " + message, context: context);
        }

        [Conditional("DEBUG")]
        public static void IsValid(UnityEngine.Quaternion q, Func<string> lambda, UnityEngine.Object context = null)
        {
            if (MathUtility.IsValid(q))
            {
                return;
            }
            Error("ASSERT FAILED: Invalid quaternion.", lambda, context: context);
        }

        /// <summary>
        /// Calls GetComponent on the target only, not on its children; the target is passed as log
        /// context, so selecting the error in the editor highlights it.
        /// </summary>
        [Conditional("DEBUG")]
        public static void HasComponent<T>(UnityEngine.GameObject target) where T : UnityEngine.Component
        {
            if (target.GetComponent<T>() != null)
            {
                return;
            }

            Error("ASSERT FAILED: " + target.name + " must have a Component of type: " + typeof(T).Name, context: target);
        }

        /// <summary>
        /// Searches the target and its descendants; inactive objects count only when
        /// includeInactive is true.
        /// </summary>
        [Conditional("DEBUG")]
        public static void HasComponentInChildren<T>(UnityEngine.GameObject target, bool includeInactive = false) where T : UnityEngine.Component
        {
            if (target.GetComponentInChildren<T>(includeInactive) != null)
            {
                return;
            }

            Error("ASSERT FAILED: " + target.name + " must have a Component of type: " + typeof(T).Name, context: target);
        }

        /// <summary>
        /// Looks the child up through the FindTransform extension and logs with the parent's
        /// GameObject as context.
        /// </summary>
        [Conditional("DEBUG")]
        public static void HasChild(UnityEngine.Transform parent, string childName)
        {
            if (parent.FindTransform(childName) != null)
            {
                return;
            }

            Error("ASSERT FAILED: " + parent.name + " is missing a child object named " + childName, context: parent.gameObject);
        }

        /// <summary>
        /// Single sink for all failures: it appends the lambda's text if there is one, then logs
        /// through Debug.LogError, so the Func overloads pay for building a message only here.
        /// </summary>
        private static void Error(string msg, Func<string> lambda = null, Object context = null)
        {
            // The lambda's result is joined directly, with no separator.
            if (lambda != null)
                msg += lambda();
            Debug.LogError(msg, context);
        }
    }
}
