/*
 * Formats debug trace lines as "DEBUG | FILE : f | METHOD : m | TYPE = t | name = value" and
 * writes them through System.Diagnostics.Debug. Every public PrintToConsole overload turns its
 * value into a string and hands it to TruePrintToConsole, which leaves out the " = value" part
 * when that string is empty.
 */
using System.Diagnostics;

namespace Library_Wifi_Xamarin.Controllers
{
    public static class DebugController
    {
        public static bool enable_features_in_development = false;
        /// <summary>
        /// Short tags for the type argument; callers elsewhere also pass the same words as
        /// literals, such as "INFOS" and "ERROR".
        /// </summary>
        public const string DEBUG_KEY_INFO = "INFOS";
        public const string DEBUG_KEY_ERROR = "ERROR";
        public const string DEBUG_KEY_CATCH = "CATCH";
        public const string DEBUG_KEY_EXCEPTION = "EXCEP";
        public const string DEBUG_KEY_DEBUG = "DEBUG";
        public const string DEBUG_KEY_CASES = "CASES";

        public static void PrintToConsole(string File, string MethodName, string type, string name, bool value)
        {
            TruePrintToConsole(File, MethodName, type, name, value.ToString());
        }

        /// <summary>
        /// Null text is replaced by a placeholder message, so a missing value still produces a line
        /// ending in " = DebugController can't read that".
        /// </summary>
        public static void PrintToConsole(string File, string MethodName, string type, string name, string value)
        {
            if(value != null)
            {
                TruePrintToConsole(File, MethodName, type, name, value.ToString());
            }
            else
            {
                TruePrintToConsole(File, MethodName, type, name, "DebugController can't read that");
            }
            
        }

        public static void PrintToConsole(string File, string MethodName, string type, string name, int value)
        {
            TruePrintToConsole(File, MethodName, type, name, value.ToString());
        }

        public static void PrintToConsole(string File, string MethodName, string type, string name, object value)
        {
            if (value != null)
            {
                TruePrintToConsole(File, MethodName, type, name, value.ToString());
            }
            else
            {
                TruePrintToConsole(File, MethodName, type, name, "DebugController can't read that");
            }
        }

        /// <summary>
        /// Passes an empty value, which TruePrintToConsole takes as the cue to end the line at the
        /// name.
        /// </summary>
        public static void PrintToConsole(string File, string MethodName, string type, string name)
        {
            TruePrintToConsole(File, MethodName, type, name, "");
        }

        /// <summary>
        /// Debug.WriteLine calls are compiled in only when the DEBUG symbol is defined, so release
        /// builds print nothing. A null value is retried once with the placeholder text, which is
        /// non-null, so the recursion stops after one step.
        /// </summary>
        private static void TruePrintToConsole(string File, string MethodName, string type, string name, string value)
        {
            if (value == null) TruePrintToConsole(File, MethodName, type, name, "DebugController can't read that");
            else
            {
                if (value.Length > 0)
                {
                    Debug.WriteLine(
                        "DEBUG | FILE : " + File + " | METHOD : " + MethodName + " | TYPE = " + type + " | " +
                        name +
                        " = " + value);
                    return;
                }
                Debug.WriteLine("DEBUG | FILE : " + File + " | METHOD : " + MethodName + " | TYPE = " + type + " | " +
                             name);
                return;
            }
        }
    }
}
