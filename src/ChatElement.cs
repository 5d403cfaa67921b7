/// <summary>
/// Base for chat elements: keeps the text and data given at construction; subclasses read the text
/// and may override the four style flags, which are all false by default.
/// </summary>
internal abstract class ChatElement
{
    private readonly string _text;
    private readonly object _data;

    protected ChatElement(string text, object data)
    {
        _text = text;
        _data = data;
    }

    protected string GetText()
    {
        return _text;
    }

    public virtual bool IsReadOnly() { return false; }
    public virtual bool IsHidden() { return false; }
    public virtual bool IsBold() { return false; }
    public virtual bool IsItalic() { return false; }
}
