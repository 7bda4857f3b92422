/*
 * Builds one CommandInformation and, for each command-line argument, prints the answer, or the
 * return code when it is not Success.
 */
namespace CaslExample
{
    #region Usings

    using CaslSmBios;
    using hpCasl;
    using System;
    using System.Diagnostics;

    #endregion

    /// <summary>
    /// <description>Prints each Platform.* property named on the command line, with Global.log on standard error.</description>
    /// </summary>
    class Program
    {
        #region Methods

        static void Main(string[] args)
        {
            // The true argument sends trace output to standard error, which keeps it apart from
            // the answers on standard output.
            Trace.Listeners.Add(new ConsoleTraceListener(true));
            Global.log.TraceIn();

            CommandInformation command = new CommandInformation();
            foreach (string sPropertyName in args)
            {
                enReturnCode eRetCode = command.Get(sPropertyName, out object dataOut);
                Console.WriteLine("{0}: {1}", sPropertyName, eRetCode == enReturnCode.Success ? dataOut : eRetCode);
            }

            Global.log.TraceOut();
        }

        #endregion
    }
}
