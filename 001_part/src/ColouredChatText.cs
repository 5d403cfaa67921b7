/// <summary>
/// Wraps chat text as an editable, visible element; ToString returns the White colour tag from
/// ChatColours followed by the text from GetText.
/// </summary>
internal sealed class ColouredChatText : ChatElement { public ColouredChatText(string text) : base(text, null) { } public override bool IsReadOnly() { return false; } public override bool IsHidden() { return false; } public override string ToString() { System.Text.StringBuilder builder = new System.Text.StringBuilder(); builder.Append(ChatColours.GetColourTag(ChatColours.Colour.White)); builder.Append(GetText()); return builder.ToString(); } }
