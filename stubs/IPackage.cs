// Stand-in for the package SimpleInjector.Packaging, which no registry here serves: only the
// interface that the controller packages implement.
namespace SimpleInjector.Packaging
{
    /// <summary>
    /// A set of registrations that a library adds to the container.
    /// </summary>
    public interface IPackage
    {
        void RegisterServices(Container container);
    }
}
