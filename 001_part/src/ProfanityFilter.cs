/*
 * Masks listed words in chat text with a character trie. LoadDictionary loads three per-language
 * text resources: words, leet character pairs and wildcard characters. createData builds the trie
 * and lists from them. FilterText lowercases a copy of the sentence and starts a recursive trie
 * walk at every index, recording inclusive start and end spans. gettingBadWordsAndBlockAsterisks
 * then overwrites those spans in the original sentence. Filtering is skipped unless all three
 * resources loaded and the framework callback has left the filter enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using Svelto.IoC;
using Svelto.Context;
using System;
using System.Linq;

internal sealed class ProfanityFilter : IInitialize, IWaitForFrameworkDestruction
{
    [Inject]
    internal FrameworkLifecycle FrameworkNotifier { private get; set; }

    bool m_IsBadwordsFilterInitialised;
    bool m_badwordsFilterEnabled = true;
    /// <summary>
    /// m_IsBadwordsFilterInitialised means all three resources loaded. m_isInit only means a load
    /// was attempted. m_badwordsFilterEnabled is switched by the FrameworkNotifier callback.
    /// </summary>
    bool m_isInit;

    /// <summary>
    /// Parallel lists: entry i of each list forms one matched span, and both ends are inclusive.
    /// </summary>
    List<int> m_foundBadWordsStartIndexes = new List<int>();
    List<int> m_foundBadWordsEndIndexes = new List<int>();

    string m_sentence;

    TrieNode m_badword_Root;

    List<CharPairRule> m_leet_Word_Slots = new List<CharPairRule>();
    List<char> m_wildCards = new List<char>();

    public void LoadDictionary(string language)
    {
        // One language value is remapped to another before paths are built.
        if (language == StringTable.GetString(175665534))
        {
            language = StringTable.GetString(175685023);
        }
        string path = StringTable.GetString(175685005) + language + StringTable.GetString(175685109) + language;
        TextAsset leetTextAsset = Resources.Load<TextAsset>(path);
        path = StringTable.GetString(175685005) + language + StringTable.GetString(175685088) + language;
        TextAsset wildCardTextAsset = Resources.Load<TextAsset>(path);
        path = StringTable.GetString(175685005) + language + StringTable.GetString(175685087) + language;
        TextAsset wordsTextAsset = Resources.Load<TextAsset>(path);

        // All three assets must load. If any is missing, the filter stays off and only a log line
        // is written.
        m_IsBadwordsFilterInitialised = wordsTextAsset != null && leetTextAsset != null && wildCardTextAsset != null;

        if (m_IsBadwordsFilterInitialised)
        {
            createData(wordsTextAsset, leetTextAsset, wildCardTextAsset);
        }
        else
        {
            Utility.Console.Log(StringTable.GetString(175685066));
        }

        // Set even when loading failed, so IsDictionaryReady reports that an attempt finished, not
        // that filtering works.
        m_isInit = true;
    }

    public bool IsDictionaryReady()
    {
        return m_isInit;
    }

    private void createData(TextAsset badWordsTextAsset, TextAsset leetTextAsset, TextAsset wildCardTextasset)
    {
        uncreateData();
        createBadwordsList(badWordsTextAsset);
        createLeetWordsList(leetTextAsset);
        createWildCardsList(wildCardTextasset);
    }

    private void _wordsAttackChange(bool enabled)
    {
        setBadwordFilterIsEnabled(enabled);
    }

    void IInitialize.OnDependenciesInjected()
    {
        FrameworkNotifier.ahhn(_wordsAttackChange);
    }

    void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        FrameworkNotifier.ahhp(_wordsAttackChange);
    }

    private void setBadwordFilterIsEnabled(bool isEnabled)
    {
        m_badwordsFilterEnabled = isEnabled;
    }

    private void uncreateData()
    {
        m_badword_Root = null;
        m_badword_Root = new TrieNode('r');

        m_sentence = string.Empty;
        m_foundBadWordsStartIndexes.Clear();
        m_foundBadWordsEndIndexes.Clear();
        m_leet_Word_Slots.Clear();
        m_wildCards.Clear();
    }

    private void createBadwordsList(TextAsset badWordsTextAse)
    {
        char[] splitChars = new char[] { '\n', ',', '\r' };
        // Words are split on newline, comma and carriage return, and empty pieces are dropped.
        List<string> wordsTextSplit = new List<string>(badWordsTextAse.text.Split(splitChars, System.StringSplitOptions.RemoveEmptyEntries));
        addStringsToB_Word_List(wordsTextSplit);
    }

    private void createLeetWordsList(TextAsset leetWordsTextAse)
    {
        if (leetWordsTextAse != null)
        {
            char[] splitChars = new char[] { '\n' };
            List<string> leetWordsTextSplit = new List<string>(leetWordsTextAse.text.Split(splitChars, System.StringSplitOptions.RemoveEmptyEntries));

            foreach (string word in leetWordsTextSplit)
            {
                // Each leet line needs at least three characters. Characters 0 and 2 form the pair
                // and the middle character is ignored, so a line like "4 a" pairs '4' with 'a'.
                if (word.Length >= 3)
                {
                    CharPairRule slot = new CharPairRule(word[0], word[2]);
                    m_leet_Word_Slots.Add(slot);
                }
            }
        }
    }

    private void createWildCardsList(TextAsset wildCardsTextAsset)
    {
        if (wildCardsTextAsset != null)
        {
            char[] splitChars = new char[] { '\n' };
            List<string> wildCardTextSplit = new List<string>(wildCardsTextAsset.text.Split(splitChars, System.StringSplitOptions.RemoveEmptyEntries));

            foreach (string word in wildCardTextSplit)
            {
                // Only the first character of each line is used as a wildcard.
                m_wildCards.Add(word[0]);
            }
        }
    }

    /// <summary>
    /// Each word becomes a path of TrieNodes from m_badword_Root. Children are kept in hcr and
    /// searched linearly by their character hcp. hcq is set on a word's last node. A duplicate
    /// word, or a word that is a prefix of a longer one added earlier, only sets hcq on the
    /// existing node.
    /// </summary>
    private void addStringsToB_Word_List(List<string> stringsToAdd)
    {
        TrieNode currentNode;
        int i;
        foreach (string word in stringsToAdd)
        {
            currentNode = m_badword_Root;
            for (i = 0; i < word.Length; i++)
            {
                TrieNode current_SearchNode = currentNode.hcr.Find
                (
                    delegate (TrieNode checkNode)
                    {
                        return checkNode.hcp.Equals(word[i]);
                    }
                );
                if (current_SearchNode == null)
                {
                    // A node created for the last character of a word is marked as a word end.
                    // Nodes created earlier in the word are not.
                    if (i == word.Length - 1)
                        current_SearchNode = new TrieNode(word[i]) { hcq = true };
                    else
                        current_SearchNode = new TrieNode(word[i]) { hcq = false };
                    currentNode.hcr.Add(current_SearchNode);
                }
                else if (i == word.Length - 1)
                {
                    current_SearchNode.hcq = true;
                }
                currentNode = current_SearchNode;
            }
        }
    }

    public string FilterText(string sentenceToCheck)
    {
        if (!m_badwordsFilterEnabled || !m_IsBadwordsFilterInitialised)
        {
            return sentenceToCheck;
        }

        m_foundBadWordsStartIndexes.Clear();
        m_foundBadWordsEndIndexes.Clear();
        m_sentence = sentenceToCheck;

        // Matching runs on a lowercased copy, while masking is applied by index to the original
        // m_sentence.
        string curSentenceLower = sentenceToCheck.ToLower();

        hasBadwords(ref curSentenceLower);

        // Passing '\0' selects '~' as the masking character and also triggers the final removal
        // step.
        return gettingBadWordsAndBlockAsterisks('\0');
    }

    private void hasBadwords(ref string sentence)
    {
        for (int i = 0; i < sentence.Length; i++)
        {
            // Every index is tried as a possible match start, so overlapping matches are all
            // recorded.
            hasBadWordIndexed(ref sentence, i, i, false, m_badword_Root, 0);
        }
    }

    private void hasBadWordIndexed(ref string sentence, int curIndex, int startIndex, bool searchBranch,  TrieNode parentnode, int counter)
    {
        if (curIndex >= sentence.Length)
            return;

        char letter = sentence[curIndex];
        List<TrieNode> nodesToSearch = new List<TrieNode>();

        TrieNode whitespaceRaptor;
        List<CharPairRule> slotsFound;
        TrieNode wildcardSlot;
        List<TrieNode> nodesFromLeetslot;

        // The space-prefixed root entry and the leet substitutions for a first letter are tried
        // only when scanning from index 0 with no match started yet.
        if (curIndex == 0 && !searchBranch)
        {
            whitespaceRaptor = m_badword_Root.hcr.Find(zz => zz.hcp.Equals(' '));
            if(whitespaceRaptor != null)
                hasBadWordIndexed(ref sentence, 0, 0, true, whitespaceRaptor, counter);


            slotsFound = m_leet_Word_Slots.FindAll(j => j.hcm.Equals(letter));
            foreach (var slotfound in slotsFound)
            {
                var nodeFound = parentnode.hcr.Find(k => k.hcp.Equals(slotfound.hcn));
                if (nodeFound != null)
                {
                    nodesToSearch.Add(nodeFound);
                }
            }
        }

        // check if wildcard *
        wildcardSlot = parentnode.hcr.Find(a => a.hcp.Equals(letter));
        // A '*' in the input stands for any child letter, but at most twice along one path,
        // because counter travels down the recursion by value.
        if (letter == '*' && counter < 2)
        {
            counter++;
            foreach (var node in parentnode.hcr)
                nodesToSearch.Add(node);
        }

        // Inside a started match, a wildcard character is skipped without advancing in the trie.
        // wildcardSlot holds the direct trie child matching this letter.
        if (m_wildCards.Contains(letter) && searchBranch)
        {
            hasBadWordIndexed(ref sentence, curIndex + 1, startIndex, searchBranch, parentnode, counter);
        }
        else if (wildcardSlot == null && searchBranch)
        {
            if (curIndex > 0)
            {
                // A repeated letter stays on the same node, so doubled letters collapse. Example
                // with the word "bad" and input "baad": the second 'a' stays on node 'a', then 'd'
                // reaches the word end and records span (0,3).
                if(letter == sentence[curIndex - 1])
                {
                    if (parentnode.hcq)
                    {
                        m_foundBadWordsStartIndexes.Add(startIndex);
                        m_foundBadWordsEndIndexes.Add(curIndex);
                    }
                    hasBadWordIndexed(ref sentence, curIndex + 1, startIndex, searchBranch, parentnode, counter);
                }
                else
                {
                    // Otherwise the leet pairs whose first character is this letter are followed
                    // to the parent's matching children. Pairs with no matching child yield null
                    // and are skipped below.
                    nodesFromLeetslot = m_leet_Word_Slots.FindAll(j => j.hcm.Equals(letter)).Select(l => parentnode.hcr.Find(k => k.hcp.Equals(l.hcn))).ToList();
                    foreach (var node in nodesFromLeetslot)
                    {
                        if (node != null)
                        {
                            nodesToSearch.Add(node);
                        }
                    }
                }
            }
        }
        else if (wildcardSlot != null)
        {
            nodesToSearch.Add(wildcardSlot);
            // A direct match is followed. If the letter also repeats while the parent ends a word,
            // a match ending here is recorded and the walk continues on the parent as well.
            if (curIndex > 0 && letter == sentence[curIndex - 1] && parentnode.hcq)
            {
                m_foundBadWordsStartIndexes.Add(startIndex);
                m_foundBadWordsEndIndexes.Add(curIndex);
                hasBadWordIndexed(ref sentence, curIndex + 1, startIndex, searchBranch, parentnode, counter);
            }
        }

        foreach (var node in nodesToSearch)
        {
            // The first followed node starts the match. For a space node the span begins after the
            // space, so the space itself stays unmasked.
            if (!searchBranch)
            {
                searchBranch = true;
                if (node.hcp == ' ')
                    startIndex = curIndex + 1;
                else
                    startIndex = curIndex;
            }

            // Reaching a word end records a span but still recurses, so longer words sharing this
            // prefix are found too.
            if (node.hcq)
            {
                m_foundBadWordsStartIndexes.Add(startIndex);
                m_foundBadWordsEndIndexes.Add(curIndex);
            }
            hasBadWordIndexed(ref sentence, curIndex + 1, startIndex, searchBranch, node, counter);
        }
    }

    private string gettingBadWordsAndBlockAsterisks(char trimChar)
    {
        string returnSentence = m_sentence;

        for (int i = 0; i < m_foundBadWordsStartIndexes.Count; i++)
        {
            // Inclusive span, so start 2 and end 4 give length 3. The length is capped at the
            // sentence length, and non-positive lengths are skipped.
            int length = m_foundBadWordsEndIndexes[i] - m_foundBadWordsStartIndexes[i] + 1;
            if (length > m_sentence.Length)
                length = m_sentence.Length;

            if (length <= 0)
                continue;

            // Each block has the same length as the text it replaces, so the indexes of later
            // spans stay valid even when spans overlap.
            returnSentence = returnSentence.Remove(m_foundBadWordsStartIndexes[i], length);
            string badSentenceBlock;

            if (trimChar == '\0')
            {
                badSentenceBlock = new string('~', length);
            }
            else
            {
                badSentenceBlock = new string(trimChar, length);
            }

            returnSentence = returnSentence.Insert(m_foundBadWordsStartIndexes[i], badSentenceBlock);
        }

        // With the default character, every occurrence of a string-table entry is removed from the
        // result after masking.
        if (trimChar == '\0')
            returnSentence = returnSentence.Replace(StringTable.GetString(175684638), string.Empty);

        return returnSentence;
    }
}
