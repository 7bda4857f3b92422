/*
 * Holds one entry of a command's property list, unchanged after construction: the name that
 * Command.Get matches and the name of the handler it invokes, plus a type and a flag.
 */
namespace hpCasl
{
    #region Usings

    using System;

    #endregion

    /// <summary>
    /// <description>A property that a command answers, and the name of its handler.</description>
    /// </summary>
    public class Property
    {
        #region Variable Declaration

        public string sPropertyName { get; }
        public Type tPropertyType { get; }
        public string sHandlerName { get; }
        public bool blIO { get; }

        #endregion

        #region Methods

        public Property(string sPropertyName, Type tPropertyType, string sHandlerName, bool blIO)
        {
            this.sPropertyName = sPropertyName;
            this.tPropertyType = tPropertyType;
            this.sHandlerName = sHandlerName;
            this.blIO = blIO;
        }

        #endregion
    }
}
