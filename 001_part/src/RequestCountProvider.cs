/// <summary>
/// Service request whose overridden query reports the Count of ajlf only when the argument is zero.
/// </summary>
internal sealed class RequestCountProvider : ServiceRequestBase {
    public RequestCountProvider(ExecutionContext a1, Svelto.ServiceLayer.IServiceRequestFactory a2, RequestQueue a3, ResponseHandler a4) : base(a1, a2, a3, a4) { }

    public override int __nd87bc8ae20e46ca357b69e3d(int e0) {
        // A nonzero e0 or a null ajlg yields 0.
        return e0 == 0 ? (ajlg != null ? ajlf.Count : 0) : 0;
    }
}
