namespace hpCasl
{
    /// <summary>
    /// <description>Result of a command.</description>
    /// </summary>
    public enum enReturnCode
    {
        Success,
        Fail,
        /// <summary>
        /// Get answers this when the handler throws, and UnknownCommand for an unlisted name.
        /// </summary>
        Error,
        UnknownCommand
    }
}
