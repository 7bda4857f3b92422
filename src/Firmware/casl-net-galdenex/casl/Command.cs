/*
 * Dispatches a property name to a handler method on the concrete command through reflection. Get
 * looks the name up in m_propertyGetList, a protected list that this base class never adds to,
 * then calls the handler that the entry names. It returns the handler's code and output, and turns
 * a handler exception into enReturnCode.Error.
 */
namespace hpCasl
{
    #region Usings

    using System.Collections.Generic;
    using System.Reflection;

    #endregion

    /// <summary>
    /// <description>Base of every command: dispatches a property name to its handler.</description>
    /// </summary>
    public abstract class Command
    {
        #region Variable Declaration

        /// <summary>
        /// Get uses the first entry whose name matches, so a later entry with the same name is
        /// never reached.
        /// </summary>
        protected List<Property> m_propertyGetList = new List<Property>();

        #endregion

        #region Methods

        protected Command()
        {
            // Both run from the base constructor, before any subclass constructor body, so they
            // must not rely on state that body sets.
            InitPropertyGetList();
            InitPropertySetList();
        }

        protected abstract void InitPropertyGetList();

        protected abstract void InitPropertySetList();

        /// <summary>
        /// <description>Answers a property through the handler that its Property names.</description>
        /// <param name="sCommandName">Property name</param>
        /// <param name="dataOut">Data Out</param>
        /// <returns>enReturnCode</returns>
        /// </summary>
        public enReturnCode Get(string sCommandName, out object dataOut)
        {
            Global.log.TraceIn();
            enReturnCode eRetCode = enReturnCode.UnknownCommand;
            dataOut = null;

            Property property = m_propertyGetList.Find(p => p.sPropertyName == sCommandName);
            if (property != null)
            {
                object[] aArgs = new object[] { sCommandName, null };
                // The handler is looked up on the runtime type as a non-public instance method
                // taking (string, out object) and returning enReturnCode; Invoke writes its out
                // value back into aArgs[1].
                MethodInfo handler = GetType().GetMethod(property.sHandlerName, BindingFlags.Instance | BindingFlags.NonPublic);
                try
                {
                    eRetCode = (enReturnCode)handler.Invoke(this, aArgs);
                    dataOut = aArgs[1];
                }
                catch (TargetInvocationException exc)
                {
                    Global.log.Error(exc.InnerException.Message);
                    // dataOut stays null here, because it is set only after a successful Invoke.
                    eRetCode = enReturnCode.Error;
                }
            }

            Global.log.TraceOut("eRetCode: {0}", eRetCode);
            return eRetCode;
        }

        #endregion
    }
}
