namespace Common.Internal
{
    /// <summary>
    /// Writes the service's log lines.
    /// </summary>
    public interface ITextLogger
    {
        void Info(string message);

        void Error(string message);
    }
}
