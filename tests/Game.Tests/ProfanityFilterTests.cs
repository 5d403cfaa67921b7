/*
 * The started game's profanity filter replaces listed words, including disguised spellings, with
 * one tilde per character of the matched text. Text passes unchanged when the framework lifecycle
 * is switched off, or when the loaded dictionary masks nothing.
 */
using Xunit;

public class ProfanityFilterTests
{
    [Fact]
    public void FilterMasksListedWordsAndTheirDisguises()
    {
        ProfanityFilter filter = TestGame.Start().profanityFilter;
        Assert.Equal("you ~~~~!", filter.FilterText("you shit!"));
        Assert.Equal("You ~~~~", filter.FilterText("You Sh1t"));
        // Every character of the disguised match is masked, punctuation included: "d.a-mn" becomes
        // six tildes and "craaaap" seven.
        Assert.Equal("~~~~~~ it", filter.FilterText("d.a-mn it"));
        Assert.Equal("so ~~~~~~~", filter.FilterText("so craaaap"));
        Assert.Equal("~~~~ day", filter.FilterText("cr*p day"));
        Assert.Equal("a nice clean day", filter.FilterText("a nice clean day"));
    }

    [Fact]
    public void FilterPassesTextWhenSwitchedOffOrWithoutData()
    {
        Main main = TestGame.Start();
        // Raise(false) switches filtering off and Raise(true) switches it back on.
        main.container.Build<FrameworkLifecycle>().Raise(false);
        Assert.Equal("damn", main.profanityFilter.FilterText("damn"));
        main.container.Build<FrameworkLifecycle>().Raise(true);
        Assert.Equal("~~~~", main.profanityFilter.FilterText("damn"));

        ProfanityFilter other = main.container.Build<ProfanityFilter>();
        Assert.False(other.IsDictionaryReady());
        // Loading "0" makes the dictionary ready, yet the filter masks nothing.
        other.LoadDictionary("0");
        Assert.True(other.IsDictionaryReady());
        Assert.Equal("damn", other.FilterText("damn"));
    }
}
