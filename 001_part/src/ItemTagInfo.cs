/*
 * Holds an item's enabled flag, label and set of string tags; in a default struct, Tags is null.
 */
using System.Collections.Generic;

internal struct ItemTagInfo
{
	public bool IsEnabled;

	public string Label;

	public HashSet<string> Tags;
}
