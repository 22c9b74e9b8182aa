/*
 * Three singleton logs that forward text to listeners through a private event. Callers register
 * with AddListener and then send through Msg or AppendString; the shared state is each class's
 * single static instance and its event. The error log puts a timestamp header before each message,
 * while the output and boot logs pass text on unchanged apart from the leading newline that Msg
 * adds.
 */
using System;

namespace GarveZa.lib
{
    public delegate void MSG_ERROR_STRING(string errorStr);

    /* ========================================================= */
    /* ========================================================= */
    /* ==      Singleton theErrorLog Class                   === */
    /* ========================================================= */
    /* ========================================================= */

    public class theErrorLog
    {
        // Make it a singleton
        public static readonly theErrorLog self = new theErrorLog();

        /// <summary>
        /// Invoked without a null check, so AddListener must run before the first Msg or
        /// AppendString, or a NullReferenceException is thrown.
        /// </summary>
        private event MSG_ERROR_STRING SendErrorString;

        // Private constructor to stop other instances from being created
        private theErrorLog() { }

        public static theErrorLog Instance { get { return self; } }
        public static void AddListener(MSG_ERROR_STRING msg) { self.SendErrorString += msg; }
        public static void Msg(Exception ex) 
        { 
            // The timestamp uses the current culture's default date and time format.
            String str = "\n[MV : " + DateTime.Now.ToString() + "]\n" + ex.ToString();
            self.SendErrorString(str);
            // With an inner exception, listeners get two messages: first the outer text, then that
            // same text extended with the inner exception, so the outer part appears twice.
            if (ex.InnerException != null)
            {
                str += "\n \\---> " + ex.InnerException.ToString();
                self.SendErrorString(str);
            }
        }
    
        /// <summary>
        /// Same timestamp header as Msg, followed by the caller's text.
        /// </summary>
        public static void AppendString(String errorStr)
        {
            self.SendErrorString("\n[MV : " + DateTime.Now.ToString() + "]\n" + errorStr);
        }
    }

    public class theOutputLog
    {
        // Make it a singleton
        public static readonly theOutputLog self = new theOutputLog();

        private event MSG_ERROR_STRING SendErrorString;

        // Private constructor to stop other instances from being created
        private theOutputLog() { }

        public static theOutputLog Instance { get { return self; } }
        public static void AddListener(MSG_ERROR_STRING msg) { self.SendErrorString += msg; }
        public static void Msg(Exception ex)
        {
            String str = "\n" + ex.ToString();
            self.SendErrorString(str);
            if (ex.InnerException != null)
            {
                str += "\n \\---> " + ex.InnerException.ToString();
                self.SendErrorString(str);
            }
        }

        /// <summary>
        /// Passes the text on unchanged, with no newline or timestamp added.
        /// </summary>
        public static void AppendString(String errorStr) { self.SendErrorString(errorStr); }
    }


    /// <summary>
    /// Same pattern as theOutputLog but with its own listener list, so boot messages reach only
    /// listeners added here.
    /// </summary>
    public class theBootLog
    {
        // Make it a singleton
        public static readonly theBootLog self = new theBootLog();

        private event MSG_ERROR_STRING SendErrorString;

        // Private constructor to stop other instances from being created
        private theBootLog() { }

        public static theBootLog Instance { get { return self; } }
        public static void AddListener(MSG_ERROR_STRING msg) { self.SendErrorString += msg; }
        public static void Msg(Exception ex)
        {
            String str = "\n" + ex.ToString();
            self.SendErrorString(str);
            if (ex.InnerException != null)
            {
                str += "\n \\---> " + ex.InnerException.ToString();
                self.SendErrorString(str);
            }
        }

        public static void AppendString(String errorStr) { self.SendErrorString(errorStr); }
    }
}
