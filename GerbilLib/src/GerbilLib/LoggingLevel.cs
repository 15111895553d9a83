namespace GerbilLib
{
    /// <summary>
    /// How important a logged message is, from least to most.
    /// </summary>
    public enum LoggingLevel
    {
        Verbose,
        Info,
        Medium,
        Warn
    }
}
