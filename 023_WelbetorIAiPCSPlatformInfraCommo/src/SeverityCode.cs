namespace Welbetor.IA.iPCS.Platform.Infra.Common
{
    /// <summary>
    /// Severity part of a message code.
    /// </summary>
    public enum SeverityCode : uint
    {
        ERROR = 1,
        FAILED = 2,
        FATAL = 3,
    }
}
