namespace Common.Internal
{
    /// <summary>
    /// A list that the service shares between threads.
    /// </summary>
    public interface IThreadSafeList<T>
    {
    }
}
