/*
 * Represents plain chat text that is never bold or italic and renders with the default colour.
 */
using UnityEngine;

internal sealed class ColouredText : ChatElement {
    public ColouredText(string text) : base(text, null) { }
    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsBold() { return false; }
    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsItalic() { return false; }
    /// <summary>
    /// Builds the default colour tag followed directly by the text from GetText, with nothing
    /// appended after it.
    /// </summary>
    public override string ToString() {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        builder.Append(ChatColours.GetColourTag(ChatColours.Colour.Default));
        builder.Append(GetText());
        return (builder.ToString());
    }
}
