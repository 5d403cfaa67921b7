/*
 * Checks the analytics layer by calling the AnalyticsEvents Send methods and reading back what
 * AnalyticsSdk recorded. Each test first notes the count of recorded events and checks only the
 * ones at that index and after, so events from earlier calls don't matter. AssertEvent compares an
 * event's name and its parameters, flattened in order. The tests also check that enum arguments
 * are stored as strings and that the stats dictionary is kept as the object passed. Two tests need
 * the game running: tooltip and category clicks carry the current screen until the main object is
 * destroyed, and the cube type registry answers from its type data.
 */
using System.Collections.Generic;
using System.Linq;
using DeltaDNA;
using Svelto.DataStructures;
using UnityEngine;
using Xunit;

public class AnalyticsTests
{
    // The event recorded at index: its name, then its parameters as name/value pairs in order.
    private static void AssertEvent(int index, string name, params object[] namesAndValues)
    {
        RecordedEvent recorded = AnalyticsSdk.Events[index];
        Assert.Equal(name, recorded.name);
        // The parameters are flattened in their enumeration order into name, value, name, value,
        // so the expected list must give them in that same order; an event with no parameters
        // matches an empty list.
        Assert.Equal(namesAndValues, recorded.parameters.SelectMany(p => new[] { p.Key, p.Value }));
    }

    [Fact]
    public void StartInitialisesAnalyticsAndEventsComeBackWithTheirValues()
    {
        TestGame.Start();
        // TestGame.Start must leave the SDK set up with this user id and the development
        // environment.
        Assert.Equal("player", AnalyticsSdk.UserId);
        Assert.Equal("dev", AnalyticsSdk.Environment);
        Assert.True(AnalyticsSdk.IsDevelopment);
        int n = AnalyticsSdk.Events.Count;
        Dictionary<string, uint> stats = new Dictionary<string, uint> { { "kills", 3 } };
        AnalyticsEvents.SendBattleWon("level", "mode", "b1", stats);
        AnalyticsEvents.SendScreenOpened("shop");
        AnalyticsEvents.SendButtonClicked((ParamUIName)2);
        AnalyticsEvents.SendChatSent((ChatChannel)1, 12);
        AnalyticsEvents.SendCrateCollected((Loot.CrateSource)1, (Loot.CrateCategory)2, 3, 400L, true);
        // battleId is recorded first although it is the third argument, so the stored order is not
        // the argument order.
        AssertEvent(n, "battleWon", "battleId", "b1", "levelName", "level", "gameMode", "mode", "battleStats", stats);
        // The dictionary is stored as the very object passed, not a copy.
        Assert.Same(stats, AnalyticsSdk.Events[n].parameters["battleStats"]);
        AssertEvent(n + 1, "uiInteraction", "action", "Open", "name", "shop", "type", "Screen");
        // The enum value is stored as the string "2" rather than as the enum; the channel, source
        // and category below are stored the same way, while counts and lengths keep their numeric
        // types (12, 3, 400L).
        AssertEvent(n + 2, "uiInteraction", "action", "Clicked", "name", "2", "type", "Button");
        AssertEvent(n + 3, "chatSent", "channel", "1", "messageLength", 12);
        AssertEvent(n + 4, "crateCollected", "source", "1", "category", "2", "count", 3, "value", 400L, "flag", true);
    }

    [Fact]
    public void PositionalValuesAreRecordedUnderTheirOwnNames()
    {
        int n = AnalyticsSdk.Events.Count;
        // Each positional number lands under its own fixed name (firstValue to sixthValue), with
        // the flag, text and premium type placed among them in the order checked below, and the
        // enum is stored by its name "Life".
        AnalyticsEvents.SendOnLoginPlayerData(1, 2u, 3L, 4, 5, true, 6, "t", AnalyticsPremiumSubscriptionType.Life);
        AnalyticsEvents.SendLevelStarted("l", "m");
        // The longer overload appends its extra values after levelName and gameMode, each under
        // its own name.
        AnalyticsEvents.SendLevelStarted("l", "m", 7u, true, "x", false, 8);
        AnalyticsEvents.SendGameStarted(AnalyticsLaunchMode.Steam, AnalyticsLoginType.Username, false);
        AssertEvent(n, "loggedin", "firstValue", 1, "secondValue", 2u, "thirdValue", 3L, "fourthValue", 4, "fifthValue", 5,
            "flag", true, "sixthValue", 6, "text", "t", "premiumType", "Life");
        AssertEvent(n + 1, "levelStarted", "levelName", "l", "gameMode", "m");
        AssertEvent(n + 2, "levelStarted", "levelName", "l", "gameMode", "m", "value", 7u, "firstFlag", true, "text", "x", "secondFlag", false, "count", 8);
        AssertEvent(n + 3, "gameStarted", "launchMode", "Steam", "loginType", "Username", "isFirstStart", false);
    }

    [Fact]
    public void EventsNamedByTheCallerAndANullReasonAreRecorded()
    {
        int n = AnalyticsSdk.Events.Count;
        AnalyticsEvents.SendBattleQuit("l", "m");
        // The event name is taken from the DeltaDNAEventName value passed, so one method records
        // clanJoined here and could record other clan events.
        AnalyticsEvents.SendClanEvent(DeltaDNAEventName.clanJoined, "c");
        AnalyticsEvents.SendLeagueStarsChanged(DeltaDNAEventName.leagueStarsDropped, 5u, 3u);
        AnalyticsEvents.SendBattleDisconnectedByClient("l", "m");
        AnalyticsEvents.SendFriendInviteAccepted();
        AssertEvent(n, "battleQuit", "levelName", "l", "gameMode", "m");
        AssertEvent(n + 1, "clanJoined", "clanName", "c");
        AssertEvent(n + 2, "leagueStarsDropped", "previousStars", 5u, "currentStars", 3u);
        // The reason parameter is present even though its value is null, so the event has three
        // parameters, not two.
        AssertEvent(n + 3, "battleDisconnectByClient", "levelName", "l", "gameMode", "m", "reason", null);
        AssertEvent(n + 4, "friendInviteAccepted");
    }

    [Fact]
    public void CategoryListsAreCarriedAsTheyAre()
    {
        // first gets one element and second none, so passing them swapped to the two calls shows
        // whether each event keeps them in argument order.
        FasterList<ItemCategory> first = new FasterList<ItemCategory>();
        FasterList<ItemCategory> second = new FasterList<ItemCategory>();
        first.Add(ItemCategory.HoverBlade);
        int n = AnalyticsSdk.Events.Count;
        AnalyticsEvents.SendCrfRobotPurchased(900u, 50, first, second);
        AnalyticsEvents.SendRobotUploaded(800u, second, first);
        AssertEvent(n, "robotPurchased", "robotCpu", 900u, "price", 50, "firstCategories", first, "secondCategories", second);
        AssertEvent(n + 1, "robotUploaded", "robotCpu", 800u, "firstCategories", second, "secondCategories", first);
    }

    [Fact]
    public void TooltipAndCategoryClicksAreReportedWithTheScreenUntilDestruction()
    {
        Main main = TestGame.Start();
        // The current screen set here is what the events below report as their name.
        ScreenManager.SetCurrentScreen(GuiScreens.Garage);
        CubeEventHub hub = main.container.Build<CubeEventHub>();
        int n = AnalyticsSdk.Events.Count;
        // Showing the tooltip for type 2 records a Clicked event whose cubeId is "strCube2";
        // hiding type 3 records RemoveClicked with "strCube3".
        main.cubeTooltipController.ShowCubeNameTooltip(new CubeTypeID(2));
        main.cubeTooltipController.HideCubeNameTooltip(new CubeTypeID(3));
        // Clearing the tooltip records EmptyCart with an empty cubeId.
        main.cubeTooltipController.ClearTooltip();
        hub.SelectCategory(CubeCategory.Driving);
        AssertEvent(n, "uiInteraction", "action", "Clicked", "name", "Garage", "type", "Cube", "cubeId", "strCube2");
        AssertEvent(n + 1, "uiInteraction", "action", "RemoveClicked", "name", "Garage", "type", "Cube", "cubeId", "strCube3");
        AssertEvent(n + 2, "uiInteraction", "action", "EmptyCart", "name", "Garage", "type", "Cube", "cubeId", "");
        AssertEvent(n + 3, "uiInteraction", "action", "Clicked", "name", "Garage", "type", "Category", "category", "Driving");
        // This Destroy acts at once and runs OnDestroy inside the call, so the check can follow
        // directly; after it, a category selection adds no event and the count stays at n + 4.
        Object.Destroy(main.gameObject);
        hub.SelectCategory(CubeCategory.Cosmetic);
        Assert.Equal(n + 4, AnalyticsSdk.Events.Count);
    }

    [Fact]
    public void CubeTypeRegistryAnswersFromTheShippedTypeData()
    {
        ICubeTypeRegistry types = TestGame.Start().container.Build<ICubeTypeRegistry>();
        CubeTypeID hover = new CubeTypeID(2);
        CubeTypeID fixedCube = new CubeTypeID(3);
        // The registry holds raw ids 1, 2 and 3 in that order, so 4 is invalid.
        Assert.Equal(new[] { 1u, 2u, 3u }, types.GetAllTypeIds().Select(types.ToRawId));
        Assert.True(types.IsValidRawId(3));
        Assert.False(types.IsValidRawId(4));
        Assert.Equal(250, types.GetHitPoints(2));
        Assert.Equal(2.5f, types.GetWeight(2));
        Assert.Equal(40u, types.GetTypeValue(hover));
        // A GameObject that has only its Transform and is named Cube2 maps to type 2.
        Assert.Equal(hover, types.GetTypeIdOf(new GameObject("Cube2")));
        // Type 2's descriptor is the same object as descriptor index 1, and type 1 has none.
        Assert.Same(types.GetItemDescriptorOf(hover), types.GetItemDescriptor(1));
        Assert.Equal(ItemCategory.HoverBlade, types.GetItemDescriptorOf(hover).category);
        Assert.Null(types.GetItemDescriptorOf(new CubeTypeID(1)));
        Assert.True(types.IsBuildable(hover) && types.IsDestructible(hover));
        // Type 3 is neither buildable nor destructible and is visible only in the tutorial.
        Assert.False(types.IsBuildable(fixedCube) || types.IsDestructible(fixedCube));
        Assert.Equal(BuildVisibility.Tutorial, types.GetVisibility(fixedCube));
    }
}
