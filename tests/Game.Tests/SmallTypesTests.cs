/*
 * Tests small types without starting the game. They cover an event relay that delivers only to
 * current subscribers, a key compared by its value with null handled on either side, item
 * descriptors that keep category, size and activability, and coloured text that prefixes its
 * colour tag.
 */
using System;
using Xunit;

public class SmallTypesTests
{
    [Fact]
    public void EventRelayRaisesOnlyToSubscribers()
    {
        EventRelay relay = new EventRelay();
        ConnectionPayload received = null;
        Action<ConnectionPayload> handler = payload => received = payload;
        relay.SubscribeDataReceived(handler);
        // The third argument becomes outputConnectionId and the fourth becomes ticket.
        relay.RaiseDataReceived(new byte[] { 1 }, new byte[] { 2 }, "c", 7, 9u);
        Assert.Equal("c", received.outputConnectionId);
        Assert.Equal(7, received.ticket);
        relay.UnsubscribeDataReceived(handler);
        received = null;
        relay.RaiseDataReceived(null, null, "d", 1, 1u);
        // Raising Opened with no subscriber must not throw, and the removed handler must see
        // nothing.
        relay.RaiseOpened();
        Assert.Null(received);
    }

    [Fact]
    public void ValueKeysCompareByValue()
    {
        ValueKey a = new ValueKey(5, 1);
        ValueKey b = new ValueKey(5, 2);
        // Keys that share the value 5 are equal, with equal hashes, even though their second
        // arguments differ; after SetValue(6) they are not equal.
        Assert.True(a == b);
        Assert.True(a.Equals(b));
        Assert.Equal(a.GetHashCode(), b.GetHashCode());
        b.SetValue(6);
        Assert.True(a != b);
        Assert.NotEqual(a.GetHashCode(), b.GetHashCode());
        // The == operator accepts null on either side: two nulls are equal and null never equals a
        // key.
        Assert.True((ValueKey)null == null);
        Assert.False(null == a);
        Assert.False(a == null);
    }

    [Fact]
    public void ItemDescriptorsKeepCategoryAndSize()
    {
        ItemDescriptor activable = new ActivableItemDescriptor(ItemCategory.HoverBlade, default(ItemSize));
        Assert.True(activable.isActivable);
        Assert.False(new NonActivableItemDescriptor(ItemCategory.HoverBlade, default(ItemSize)).isActivable);
        CategorizedItemSize categorized = new CategorizedItemSize(ItemCategory.HoverBlade, (ItemSize)3);
        // A CategorizedItemSize is not activable.
        Assert.False(categorized.isActivable);
        Assert.Equal(ItemCategory.HoverBlade, categorized.category);
        Assert.Equal((ItemSize)3, categorized.size);
    }

    [Fact]
    public void ColouredTextPutsItsColourTagBeforeTheText()
    {
        ColouredChatText chatText = new ColouredChatText("hi");
        ColouredText text = new ColouredText("there");
        // ColouredChatText uses the White tag and ColouredText uses the Default tag.
        Assert.Equal(ChatColours.GetColourTag(ChatColours.Colour.White) + "hi", chatText.ToString());
        Assert.Equal(ChatColours.GetColourTag(ChatColours.Colour.Default) + "there", text.ToString());
        Assert.False(chatText.IsReadOnly() || chatText.IsHidden() || text.IsBold() || text.IsItalic());
    }
}
