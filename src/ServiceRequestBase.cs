/// <summary>
/// Base for service requests that keeps the given RequestQueue for subclasses; its virtual int
/// method returns 0 unless a subclass overrides it.
/// </summary>
internal abstract class ServiceRequestBase
{
    protected readonly object ajlg;
    protected readonly RequestQueue ajlf;

    protected ServiceRequestBase(ExecutionContext context, Svelto.ServiceLayer.IServiceRequestFactory requestFactory, RequestQueue queue, ResponseHandler responseHandler)
    {
        ajlg = queue;
        ajlf = queue;
    }

    public virtual int __nd87bc8ae20e46ca357b69e3d(int e0)
    {
        return 0;
    }
}
