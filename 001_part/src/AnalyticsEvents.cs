/*
 * Forwards game telemetry to DeltaDNAHelper through one stateless static method per kind of event.
 * Most methods turn enum arguments into strings with ToString, which yields the enum member's
 * name. That name becomes the value that is sent. Related events share one helper call and differ
 * only in the fixed event name or UI action they pass, so battle outcomes and UI interactions each
 * funnel into a single helper method. The class holds no fields, so any required call order, such
 * as initialising before sending, is enforced only inside DeltaDNAHelper.
 */
using UnityEngine;
using System.Collections.Generic;
using Svelto.DataStructures;

internal static class AnalyticsEvents
{
    /// <summary>
    /// Passes straight through. This class keeps no flag recording whether initialisation ran, so
    /// calling a Send method beforehand is not blocked here.
    /// </summary>
    public static void InitialiseAnalytics(string userId, string environment, bool isDevelopment)
    {
        DeltaDNAHelper.InitialiseDeltaDNA(userId, environment, isDevelopment);
    }

    public static void SendFriendInviteAccepted()
    {
        DeltaDNAHelper.SendEvent(DeltaDNAEventName.friendInviteAccepted);
    }

    public static void SendFrameRate(string levelName, int averageFrameRate, int minimumFrameRate)
    {
        DeltaDNAHelper.SendFrameRate(levelName, averageFrameRate, minimumFrameRate);
    }

    public static void SendError(string error)
    {
        DeltaDNAHelper.SendError(error);
    }

    public static void SendSteamBundlePurchased(string bundleName, float price)
    {
        DeltaDNAHelper.SendSteamBundlePurchased(bundleName, price);
    }

    /// <summary>
    /// Both enums are sent as their member names, for example a launch mode member named Normal is
    /// sent as the string "Normal". Renaming an enum member therefore changes the recorded value.
    /// </summary>
    public static void SendGameStarted(AnalyticsLaunchMode launchMode, AnalyticsLoginType loginType, bool isFirstStart)
    {
        DeltaDNAHelper.SendGameStartedEvent(launchMode.ToString(), loginType.ToString(), isFirstStart);
    }

    public static void SendGameLoading(string loadingStep)
    {
        DeltaDNAHelper.SendGameLoadingEvent(loadingStep);
    }

    /// <summary>
    /// Arguments are passed positionally in the same order to the helper. Several share the type
    /// int, so swapping two of them still compiles but sends values under the wrong fields. Only
    /// premiumType is converted, to its member name.
    /// </summary>
    public static void SendOnLoginPlayerData(int firstValue, uint secondValue, long thirdValue, int fourthValue, int fifthValue, bool flag, int sixthValue, string text, AnalyticsPremiumSubscriptionType premiumType)
    {
        DeltaDNAHelper.SendOnLoginPlayerData(firstValue, secondValue, thirdValue, fourthValue, fifthValue, flag, sixthValue, text, premiumType.ToString());
    }

    /// <summary>
    /// Fifteen positional arguments, eight of them bool, are forwarded unchanged in this exact
    /// order. Any reordering here or in the helper compiles silently and mislabels the settings.
    /// </summary>
    public static void SendOnLoggedInSettings(string firstSetting, string secondSetting, bool firstFlag, bool secondFlag, bool thirdFlag, int firstValue, bool fourthFlag, bool fifthFlag, bool sixthFlag, bool seventhFlag, bool eighthFlag, string thirdSetting, string fourthSetting, int secondValue, int thirdValue)
    {
        DeltaDNAHelper.SendOnLoggedInSettings(firstSetting, secondSetting, firstFlag, secondFlag, thirdFlag, firstValue, fourthFlag, fifthFlag, sixthFlag, seventhFlag, eighthFlag, thirdSetting, fourthSetting, secondValue, thirdValue);
    }

    public static void SendEvent(DeltaDNAEventName eventName)
    {
        DeltaDNAHelper.SendEvent(eventName);
    }

    public static void SendLevelStarted(string levelName, string gameMode)
    {
        DeltaDNAHelper.SendLevelStarted(levelName, gameMode);
    }

    /// <summary>
    /// Extended overload of the two-argument version: it adds the extra level fields and forwards
    /// them in the same order.
    /// </summary>
    public static void SendLevelStarted(string levelName, string gameMode, uint value, bool firstFlag, string text, bool secondFlag, int count)
    {
        DeltaDNAHelper.SendLevelStarted(levelName, gameMode, value, firstFlag, text, secondFlag, count);
    }

    public static void SendLevelEnded(string levelName, string gameMode)
    {
        DeltaDNAHelper.SendLevelEnded(levelName, gameMode);
    }

    public static void SendLevelEnded(string levelName, string gameMode, string result, uint value)
    {
        DeltaDNAHelper.SendLevelEnded(levelName, gameMode, result, value);
    }

    /// <summary>
    /// Won, lost and draw all call SendBattleResult and differ only in the event name string taken
    /// from DeltaDNAEventName. The helper receives battleId before levelName, which is the reverse
    /// of this method's parameter order.
    /// </summary>
    public static void SendBattleWon(string levelName, string gameMode, string battleId, Dictionary<string, uint> battleStats)
    {
        DeltaDNAHelper.SendBattleResult(DeltaDNAEventName.battleWon.ToString(), battleId, levelName, gameMode, battleStats);
    }

    public static void SendBattleLost(string levelName, string gameMode, string battleId, Dictionary<string, uint> battleStats)
    {
        DeltaDNAHelper.SendBattleResult(DeltaDNAEventName.battleLost.ToString(), battleId, levelName, gameMode, battleStats);
    }

    public static void SendBattleDraw(string levelName, string gameMode, string battleId, Dictionary<string, uint> battleStats)
    {
        DeltaDNAHelper.SendBattleResult(DeltaDNAEventName.battleDraw.ToString(), battleId, levelName, gameMode, battleStats);
    }

    /// <summary>
    /// Quit and left share SendLeftBattleBeforeEnd and differ only in the event name passed.
    /// </summary>
    public static void SendBattleQuit(string levelName, string gameMode)
    {
        DeltaDNAHelper.SendLeftBattleBeforeEnd(DeltaDNAEventName.battleQuit.ToString(), levelName, gameMode);
    }

    public static void SendBattleLeft(string levelName, string gameMode)
    {
        DeltaDNAHelper.SendLeftBattleBeforeEnd(DeltaDNAEventName.battleLeft.ToString(), levelName, gameMode);
    }

    /// <summary>
    /// Unlike the battle result methods, the enum value itself is passed rather than its string
    /// name.
    /// </summary>
    public static void SendBattleDisconnectedByServer(string levelName, string gameMode, string reason)
    {
        DeltaDNAHelper.SendDisconnected(DeltaDNAEventName.battleDisconnectByGameServer, levelName, gameMode, reason);
    }

    /// <summary>
    /// The client-side disconnect has no reason, so null is sent in the reason slot.
    /// </summary>
    public static void SendBattleDisconnectedByClient(string levelName, string gameMode)
    {
        DeltaDNAHelper.SendDisconnected(DeltaDNAEventName.battleDisconnectByClient, levelName, gameMode, null);
    }

    public static void SendClanEvent(DeltaDNAEventName eventName, string clanName)
    {
        DeltaDNAHelper.SendClanEvent(eventName.ToString(), clanName);
    }

    /// <summary>
    /// UI interaction events are built from a triple of action, target name and target type.
    /// Screens use the Open action with the Screen type.
    /// </summary>
    public static void SendScreenOpened(string screenName)
    {
        DeltaDNAHelper.SendUIInteraction(ParamUIAction.Open.ToString(), screenName, ParamUIType.Screen.ToString());
    }

    /// <summary>
    /// Same triple as SendScreenOpened, with the caller's location added.
    /// </summary>
    public static void SendScreenOpenedAt(string screenName, string location)
    {
        DeltaDNAHelper.SendUIInteractionLocation(ParamUIAction.Open.ToString(), screenName, ParamUIType.Screen.ToString(), location);
    }

    /// <summary>
    /// Buttons, tabs and keys take a ParamUIName, so the reported name is the enum member's name
    /// rather than free text.
    /// </summary>
    public static void SendButtonClicked(ParamUIName buttonName)
    {
        DeltaDNAHelper.SendUIInteraction(ParamUIAction.Clicked.ToString(), buttonName.ToString(), ParamUIType.Button.ToString());
    }

    public static void SendTabClicked(ParamUIName tabName)
    {
        DeltaDNAHelper.SendUIInteraction(ParamUIAction.Clicked.ToString(), tabName.ToString(), ParamUIType.Tab.ToString());
    }

    public static void SendKeyPressed(ParamUIName keyName)
    {
        DeltaDNAHelper.SendUIInteraction(ParamUIAction.KeyPress.ToString(), keyName.ToString(), ParamUIType.Key.ToString());
    }

    public static void SendCategoryClicked(string screenName, string category)
    {
        DeltaDNAHelper.SendUIInteractionCategory(ParamUIAction.Clicked.ToString(), screenName, ParamUIType.Category.ToString(), category);
    }

    /// <summary>
    /// Cube click, remove and cart-empty events all use the Cube type. They are told apart only by
    /// their action.
    /// </summary>
    public static void SendCubeClicked(string screenName, string cubeId)
    {
        DeltaDNAHelper.SendUIInteractionCube(ParamUIAction.Clicked.ToString(), screenName, ParamUIType.Cube.ToString(), cubeId);
    }

    public static void SendCubeRemoveClicked(string screenName, string cubeId)
    {
        DeltaDNAHelper.SendUIInteractionCube(ParamUIAction.RemoveClicked.ToString(), screenName, ParamUIType.Cube.ToString(), cubeId);
    }

    /// <summary>
    /// Emptying the cart concerns no single cube, so string.Empty fills the cube id slot.
    /// </summary>
    public static void SendCubeCartEmptied(string screenName)
    {
        DeltaDNAHelper.SendUIInteractionCube(ParamUIAction.EmptyCart.ToString(), screenName, ParamUIType.Cube.ToString(), string.Empty);
    }

    public static void SendRobotClicked(string screenName, string robotName)
    {
        DeltaDNAHelper.SendUIInteractionRobot(ParamUIAction.Clicked.ToString(), screenName, ParamUIType.Robot.ToString(), robotName);
    }

    /// <summary>
    /// The search text travels in the same slot that SendRobotClicked uses for a robot name. Only
    /// the Search action distinguishes the two events.
    /// </summary>
    public static void SendRobotSearched(string screenName, string searchText)
    {
        DeltaDNAHelper.SendUIInteractionRobot(ParamUIAction.Search.ToString(), screenName, ParamUIType.Robot.ToString(), searchText);
    }

    public static void SendCrfCollectedEarnings(int amount, int count)
    {
        DeltaDNAHelper.SendCRFCollectedEarnings(amount, count);
    }

    /// <summary>
    /// Both category lists are handed to the helper as they are, with no conversion in this class.
    /// </summary>
    public static void SendCrfRobotPurchased(uint robotCpu, int price, FasterList<ItemCategory> firstCategories, FasterList<ItemCategory> secondCategories)
    {
        DeltaDNAHelper.SendCRFRobotPurchased(robotCpu, price, firstCategories, secondCategories);
    }

    public static void SendCubesRecycled(long amount, uint cubeCount)
    {
        DeltaDNAHelper.SendCubesRecycled(amount, cubeCount);
    }

    public static void SendCubesForged(long amount, uint cubeCount)
    {
        DeltaDNAHelper.SendCubesForged(amount, cubeCount);
    }

    public static void SendRobotUploaded(uint robotCpu, FasterList<ItemCategory> firstCategories, FasterList<ItemCategory> secondCategories)
    {
        DeltaDNAHelper.SendRobotUploaded(robotCpu, firstCategories, secondCategories);
    }

    public static void SendRobotControlsChanged(string controlType, bool firstOption, bool secondOption, bool thirdOption)
    {
        DeltaDNAHelper.SendRobotControlsChanged(controlType, firstOption, secondOption, thirdOption);
    }

    /// <summary>
    /// The chat channel is reported by its enum member name. Only the message length is sent, not
    /// the text.
    /// </summary>
    public static void SendChatSent(ChatChannel channel, int messageLength)
    {
        DeltaDNAHelper.SendChatSent(channel.ToString(), messageLength);
    }

    public static void SendChatJoined(ChatChannel channel)
    {
        DeltaDNAHelper.SendChatJoined(channel.ToString());
    }

    public static void SendControlsChanged(int controlType)
    {
        DeltaDNAHelper.SendControlsChanged(controlType);
    }

    public static void SendSettingsChanged(float firstValue, float secondValue, float thirdValue, float fourthValue, float fifthValue, string text)
    {
        DeltaDNAHelper.SendSettingsChanged(firstValue, secondValue, thirdValue, fourthValue, fifthValue, text);
    }

    public static void SendCollectedSeasonReward(int reward)
    {
        DeltaDNAHelper.SendCollectedSeasonReward(reward);
    }

    /// <summary>
    /// The caller chooses the event name, so the same star values can be logged under different
    /// events.
    /// </summary>
    public static void SendLeagueStarsChanged(DeltaDNAEventName eventName, uint previousStars, uint currentStars)
    {
        DeltaDNAHelper.SendLeagueStarsChange(eventName.ToString(), previousStars, currentStars);
    }

    public static void SendLevelUp(int level)
    {
        DeltaDNAHelper.SendLevelUp(level);
    }

    /// <summary>
    /// Crate source and category are nested Loot enums, sent as their member names.
    /// </summary>
    public static void SendCrateCollected(Loot.CrateSource source, Loot.CrateCategory category, int count, long value, bool flag)
    {
        DeltaDNAHelper.SendCrateCollected(source.ToString(), category.ToString(), count, value, flag);
    }

    public static void SendPromoCodeActivated(string promoCode, float value)
    {
        DeltaDNAHelper.SendPromoCodeActivated(promoCode, value);
    }
}
