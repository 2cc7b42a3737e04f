/*
 * Logs to the Unity console through three channels, each switched by its own compilation symbol:
 * AppLog, GameLog and TutorialLog. Every channel offers error, warning and log calls in three
 * shapes: a format string with a context object, a format string alone, and a raw message. The
 * format shapes build their text with string.Format and pass it to the private helpers in the last
 * region, while the raw shapes call Debug directly. Because of the Conditional attribute, a call
 * is removed at compile time, together with the evaluation of its arguments, wherever its symbol
 * is not defined for the calling code.
 */
namespace Assets.ScriptsCore.Logging
{
    using System.Diagnostics;

    using UnityEngine;

    using Debug = UnityEngine.Debug;

    public static class CLog
    {
        #region ---- Application ----

        /// <summary>
        /// App Error Format.
        /// </summary>
        [Conditional("AppLog")]
        public static void AppErrorFormat(Object context, string template, params object[] args)
        {
            // string.Format throws FormatException when the template names an index beyond args,
            // so a bad template throws at the call instead of logging, and a null template throws
            // ArgumentNullException.
            var message = string.Format(template, args);
            // Passing the context lets the console entry select that object in the editor when it
            // is clicked.
            Error(context, message);
        }

        /// <summary>
        /// App Error Format.
        /// </summary>
        [Conditional("AppLog")]
        public static void AppErrorFormat(string template, params object[] args)
        {
            // Same as the overload above but without a context object, so the console entry points
            // to no object.
            var message = string.Format(template, args);
            Error(message);
        }

        /// <summary>
        /// App Error.
        /// </summary>
        [Conditional("AppLog")]
        public static void AppError(object message)
        {
            // Takes any object and hands it to Debug.LogError as is, with no formatting step.
            Debug.LogError(message);
        }

        /// <summary>
        /// App Warning.
        /// </summary>
        [Conditional("AppLog")]
        public static void AppWarningFormat(Object context, string template, params object[] args)
        {
            // Warning variants follow the same format rules as the error ones above; only the
            // console severity differs.
            var message = string.Format(template, args);
            Warning(context, message);
        }

        /// <summary>
        /// App Warning.
        /// </summary>
        [Conditional("AppLog")]
        public static void AppWarningFormat(string template, params object[] args)
        {
            var message = string.Format(template, args);
            Warning(message);
        }

        /// <summary>
        /// App Warning.
        /// </summary>
        [Conditional("AppLog")]
        public static void AppWarning(object message)
        {
            Debug.LogWarning(message);
        }

        /// <summary>
        /// App Log.
        /// </summary>
        [Conditional("AppLog")]
        public static void AppLogFormat(Object context, string template, params object[] args)
        {
            // Info-level log for the AppLog channel: if AppLog is not defined where this is
            // called, the string.Format below never runs either.
            var message = string.Format(template, args);
            Log(context, message);
        }

        /// <summary>
        /// App Log.
        /// </summary>
        [Conditional("AppLog")]
        public static void AppLogFormat(string template, params object[] args)
        {
            var message = string.Format(template, args);
            // Formatting happens here in the channel method, so the private Log helper only ever
            // receives finished text.
            Log(message);
        }

        /// <summary>
        /// App Log.
        /// </summary>
        [Conditional("AppLog")]
        public static void AppLog(object message)
        {
            Debug.Log(message);
        }

        #endregion

        #region ---- Game ----

        /// <summary>
        /// Game Error Format.
        /// </summary>
        [Conditional("GameLog")]
        public static void GameErrorFormat(Object context, string template, params object[] args)
        {
            // Game channel: it behaves exactly like the App calls but is governed by the GameLog
            // symbol, so each channel can be kept or compiled out independently of the other two.
            var message = string.Format(template, args);
            Error(context, message);
        }

        /// <summary>
        /// Game Error Format.
        /// </summary>
        [Conditional("GameLog")]
        public static void GameErrorFormat(string template, params object[] args)
        {
            var message = string.Format(template, args);
            Error(message);
        }

        /// <summary>
        /// Game Error.
        /// </summary>
        [Conditional("GameLog")]
        public static void GameError(object message)
        {
            Debug.LogError(message);
        }

        /// <summary>
        /// Game Warning.
        /// </summary>
        [Conditional("GameLog")]
        public static void GameWarningFormat(Object context, string template, params object[] args)
        {
            var message = string.Format(template, args);
            Warning(context, message);
        }

        /// <summary>
        /// Game Warning.
        /// </summary>
        [Conditional("GameLog")]
        public static void GameWarningFormat(string template, params object[] args)
        {
            var message = string.Format(template, args);
            Warning(message);
        }

        /// <summary>
        /// Game Warning.
        /// </summary>
        [Conditional("GameLog")]
        public static void GameWarning(object message)
        {
            Debug.LogWarning(message);
        }

        /// <summary>
        /// Game Log.
        /// </summary>
        [Conditional("GameLog")]
        public static void GameLogFormat(Object context, string template, params object[] args)
        {
            // A template that contains literal braces must double them, as {{ and }}, or
            // string.Format throws even when no args are given.
            var message = string.Format(template, args);
            Log(context, message);
        }

        /// <summary>
        /// Game Log.
        /// </summary>
        [Conditional("GameLog")]
        public static void GameLogFormat(string template, params object[] args)
        {
            var message = string.Format(template, args);
            Log(message);
        }

        /// <summary>
        /// Game Log.
        /// </summary>
        [Conditional("GameLog")]
        public static void GameLog(object message)
        {
            Debug.Log(message);
        }

        #endregion

        #region ---- Tutorial ----

        /// <summary>
        /// Tutorial Error Format.
        /// </summary>
        [Conditional("TutorialLog")]
        public static void TutorialErrorFormat(Object context, string template, params object[] args)
        {
            // Tutorial channel, governed by TutorialLog, with the same shapes and format rules as
            // the other two channels.
            var message = string.Format(template, args);
            Error(context, message);
        }

        /// <summary>
        /// Tutorial Error Format.
        /// </summary>
        [Conditional("TutorialLog")]
        public static void TutorialErrorFormat(string template, params object[] args)
        {
            var message = string.Format(template, args);
            Error(message);
        }

        /// <summary>
        /// Tutorial Error.
        /// </summary>
        [Conditional("TutorialLog")]
        public static void TutorialError(object message)
        {
            Debug.LogError(message);
        }

        /// <summary>
        /// Tutorial Warning.
        /// </summary>
        [Conditional("TutorialLog")]
        public static void TutorialWarningFormat(Object context, string template, params object[] args)
        {
            var message = string.Format(template, args);
            Warning(context, message);
        }

        /// <summary>
        /// Tutorial Warning.
        /// </summary>
        [Conditional("TutorialLog")]
        public static void TutorialWarningFormat(string template, params object[] args)
        {
            var message = string.Format(template, args);
            Warning(message);
        }

        /// <summary>
        /// Tutorial Warning.
        /// </summary>
        [Conditional("TutorialLog")]
        public static void TutorialWarning(object message)
        {
            Debug.LogWarning(message);
        }

        /// <summary>
        /// Tutorial Log.
        /// </summary>
        [Conditional("TutorialLog")]
        public static void TutorialLogFormat(Object context, string template, params object[] args)
        {
            // The message is formatted before the context is attached, so the context object never
            // appears in the text itself.
            var message = string.Format(template, args);
            Log(context, message);
        }

        /// <summary>
        /// Tutorial Log.
        /// </summary>
        [Conditional("TutorialLog")]
        public static void TutorialLogFormat(string template, params object[] args)
        {
            var message = string.Format(template, args);
            Log(message);
        }

        /// <summary>
        /// Tutorial Log.
        /// </summary>
        [Conditional("TutorialLog")]
        public static void TutorialLog(object message)
        {
            Debug.Log(message);
        }

        #endregion

        #region ---- Actual Logs ----

        /// <summary>
        /// The error.
        /// </summary>
        private static void Error(object message)
        {
            // The helpers in this region are not Conditional themselves; their output is switched
            // only through the channel methods that call them.
            Debug.LogError(message);
        }

        /// <summary>
        /// The error.
        /// </summary>
        public static void Error(Object context, object message)
        {
            // This one is public and not Conditional, so any code can call it directly and it
            // always logs, whatever symbols are defined.
            Debug.LogError(message, context);
        }

        /// <summary>
        /// The warning.
        /// </summary>
        private static void Warning(object message)
        {
            // The warning helpers mirror the error ones, and the context overload hands the object
            // to Debug.LogWarning as its second argument.
            Debug.LogWarning(message);
        }

        /// <summary>
        /// The warning.
        /// </summary>
        private static void Warning(Object context, object message)
        {
            Debug.LogWarning(message, context);
        }

        /// <summary>
        /// The log.
        /// </summary>
        private static void Log(object message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// The log.
        /// </summary>
        private static void Log(Object context, object message)
        {
            // Debug.Log takes the context object as its second argument; it is not part of the
            // message text.
            Debug.Log(message, context);
        }

        #endregion
    }
}
