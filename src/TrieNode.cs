/*
 * Trie node holding a character, a boolean field and a list of child nodes that starts empty.
 */
using System.Collections.Generic;

internal sealed class TrieNode
{
    public char hcp;
    public bool hcq;
    public List<TrieNode> hcr = new List<TrieNode>();

    public TrieNode(char c)
    {
        hcp = c;
    }
}
