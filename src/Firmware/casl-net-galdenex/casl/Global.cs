/*
 * Writes trace lines through System.Diagnostics.Trace, so they reach whichever listeners the host
 * has registered. TraceIn and TraceOut prefix the name of the method that called them, which they
 * find by walking the stack. Error and Verbose write the message alone, each under its own
 * category.
 */
namespace hpCasl
{
    #region Usings

    using System.Diagnostics;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    #endregion

    /// <summary>
    /// <description>Objects shared by every command.</description>
    /// </summary>
    public static class Global
    {
        public static readonly Logger log = new Logger();
    }

    /// <summary>
    /// <description>Writes one line a call to System.Diagnostics.Trace.</description>
    /// </summary>
    public class Logger
    {
        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TraceIn()
        {
            Trace.WriteLine(Caller() + " in", "TraceIn");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TraceOut()
        {
            Trace.WriteLine(Caller() + " out", "TraceOut");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TraceOut(string sFormat, params object[] args)
        {
            // sFormat follows string.Format, so a placeholder with no matching argument throws
            // FormatException.
            Trace.WriteLine(Caller() + " out " + string.Format(sFormat, args), "TraceOut");
        }

        public void Error(string sMessage)
        {
            Trace.WriteLine(sMessage, "Error");
        }

        public void Verbose(string sMessage)
        {
            Trace.WriteLine(sMessage, "Verbose");
        }

        /// <summary>
        /// <description>Name of the method that called TraceIn or TraceOut.</description>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string Caller()
        {
            // Frame 0 is Caller and frame 1 is TraceIn or TraceOut, so frame 2 is their caller;
            // this count holds only because all of these are kept out of inlining.
            MethodBase method = new StackFrame(2).GetMethod();
            return method == null ? string.Empty : method.DeclaringType.Name + "." + method.Name;
        }

        #endregion
    }
}
