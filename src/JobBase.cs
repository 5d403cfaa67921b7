/// <summary>
/// Base for scheduled jobs: name, category and an integer interval are fixed at construction, and
/// subclasses supply the priority, the retry count and the work in Execute.
/// </summary>
internal abstract class JobBase
{
    public readonly string name;
    public readonly string category;
    public readonly int interval;

    protected JobBase(string name, string category, int interval)
    {
        this.name = name;
        this.category = category;
        this.interval = interval;
    }

    protected abstract short Priority();
    protected abstract byte Retries();
    public abstract void Execute();
}
