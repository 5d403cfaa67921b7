/// <summary>
/// Lazily created single instance tracking one running JobContext: StartJob replaces it and sets
/// the new job's running flag, leaving the previous job's flag as it was; StopJob clears the flag
/// and forgets the job, and does nothing when no job is running.
/// </summary>
internal sealed class Host
{
    private static Host _instance;
    private JobContext _running;

    public static Host GetInstance()
    {
        if (_instance == null)
        {
            _instance = new Host();
        }
        return _instance;
    }

    public JobContext GetRunningJob()
    {
        return _running;
    }

    public void StartJob(JobContext context)
    {
        _running = context;
        context.running = true;
    }

    public void StopJob()
    {
        if (_running != null)
        {
            _running.running = false;
            _running = null;
        }
    }
}
