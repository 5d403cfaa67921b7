/// <summary>
/// Pairs a job with a running flag that starts false.
/// </summary>
internal sealed class JobContext
{
    public readonly JobBase job;
    public bool running;

    public JobContext(JobBase job)
    {
        this.job = job;
    }
}
