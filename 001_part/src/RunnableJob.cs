/// <summary>
/// Abstract job that runs by passing a JobContext wrapping itself to the Host singleton's StartJob,
/// with fixed priority 9 and no retries; subclasses call Halt to make the host StopJob.
/// </summary>
internal abstract class RunnableJob : JobBase {

    public RunnableJob(string name, string category, int interval) : base(name, category, interval) {
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected override short Priority() {
        return 9;
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected override byte Retries() {
        return 0;
    }

    public override void Execute() {
        Host.GetInstance().StartJob(new JobContext(this));
    }

    protected void Halt() {
        // StopJob receives no argument, so this job does not pass itself to the host when halting.
        Host.GetInstance().StopJob();
    }
}
