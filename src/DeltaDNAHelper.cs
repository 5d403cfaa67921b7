/*
 * Static wrapper over the analytics SDK. InitialiseDeltaDNA starts the SDK. Every Send method
 * passes Record an event name, either a DeltaDNAEventName value or a plain string, followed by
 * alternating parameter names and values. Record pairs these into a dictionary and hands it to the
 * SDK together with the event name's string form. Calls return nothing, and nothing here checks
 * that the SDK was started first.
 */
using System.Collections.Generic;
using DeltaDNA;
using Svelto.DataStructures;

/// <summary>
/// Records one analytics event per call; every value passed becomes a parameter under its name.
/// </summary>
internal static class DeltaDNAHelper
{
    public static void InitialiseDeltaDNA(string userId, string environment, bool isDevelopment)
    {
        // Passes the three settings straight to the SDK's start call; this class keeps no state of
        // its own.
        AnalyticsSdk.Start(userId, environment, isDevelopment);
    }

    public static void SendEvent(DeltaDNAEventName eventName)
    {
        // No parameters are given, so Record receives an empty array and the event goes out with
        // an empty dictionary.
        Record(eventName);
    }

    public static void SendFrameRate(string levelName, int averageFrameRate, int minimumFrameRate)
    {
        // Sends three parameters: the level name and two integer frame rates, average and minimum.
        Record(DeltaDNAEventName.framerate, "levelName", levelName, "averageFrameRate", averageFrameRate, "minimumFrameRate", minimumFrameRate);
    }

    public static void SendError(string error)
    {
        Record(DeltaDNAEventName.error, "error", error);
    }

    public static void SendSteamBundlePurchased(string bundleName, float price)
    {
        // Uses a string event name instead of a DeltaDNAEventName value; ToString on a string
        // returns the string itself, so it goes out unchanged.
        Record("steamBundlePurchased", "bundleName", bundleName, "price", price);
    }

    public static void SendGameStartedEvent(string launchMode, string loginType, bool isFirstStart)
    {
        Record(DeltaDNAEventName.gameStarted, "launchMode", launchMode, "loginType", loginType, "isFirstStart", isFirstStart);
    }

    public static void SendGameLoadingEvent(string loadingStep)
    {
        Record(DeltaDNAEventName.gameLoading, "loadingStep", loadingStep);
    }

    public static void SendOnLoginPlayerData(int firstValue, uint secondValue, long thirdValue, int fourthValue, int fifthValue, bool flag, int sixthValue, string text, string premiumType)
    {
        // The keys are the literal names written here, such as firstValue and flag, so renaming a
        // method argument changes nothing that is sent.
        Record(DeltaDNAEventName.loggedin, "firstValue", firstValue, "secondValue", secondValue, "thirdValue", thirdValue, "fourthValue", fourthValue,
            "fifthValue", fifthValue, "flag", flag, "sixthValue", sixthValue, "text", text, "premiumType", premiumType);
    }

    public static void SendOnLoggedInSettings(string firstSetting, string secondSetting, bool firstFlag, bool secondFlag, bool thirdFlag, int firstValue, bool fourthFlag, bool fifthFlag, bool sixthFlag, bool seventhFlag, bool eighthFlag, string thirdSetting, string fourthSetting, int secondValue, int thirdValue)
    {
        Record(DeltaDNAEventName.loggedinsettings, "firstSetting", firstSetting, "secondSetting", secondSetting, "firstFlag", firstFlag, "secondFlag", secondFlag,
            "thirdFlag", thirdFlag, "firstValue", firstValue, "fourthFlag", fourthFlag, "fifthFlag", fifthFlag, "sixthFlag", sixthFlag, "seventhFlag", seventhFlag,
            "eighthFlag", eighthFlag, "thirdSetting", thirdSetting, "fourthSetting", fourthSetting, "secondValue", secondValue, "thirdValue", thirdValue);
    }

    public static void SendLevelStarted(string levelName, string gameMode)
    {
        Record(DeltaDNAEventName.levelStarted, "levelName", levelName, "gameMode", gameMode);
    }

    /// <summary>
    /// This overload adds five parameters to the plain level-started event; both overloads use the
    /// same event name.
    /// </summary>
    public static void SendLevelStarted(string levelName, string gameMode, uint value, bool firstFlag, string text, bool secondFlag, int count)
    {
        Record(DeltaDNAEventName.levelStarted, "levelName", levelName, "gameMode", gameMode, "value", value, "firstFlag", firstFlag,
            "text", text, "secondFlag", secondFlag, "count", count);
    }

    public static void SendLevelEnded(string levelName, string gameMode)
    {
        Record(DeltaDNAEventName.levelEnded, "levelName", levelName, "gameMode", gameMode);
    }

    public static void SendLevelEnded(string levelName, string gameMode, string result, uint value)
    {
        // As with level start, the longer overload adds parameters, here the result and a value.
        Record(DeltaDNAEventName.levelEnded, "levelName", levelName, "gameMode", gameMode, "result", result, "value", value);
    }

    public static void SendBattleResult(string eventName, string battleId, string levelName, string gameMode, Dictionary<string, uint> battleStats)
    {
        // battleStats is sent as one parameter whose value is the whole dictionary; it is not
        // split into separate keys.
        Record(eventName, "battleId", battleId, "levelName", levelName, "gameMode", gameMode, "battleStats", battleStats);
    }

    public static void SendLeftBattleBeforeEnd(string eventName, string levelName, string gameMode)
    {
        Record(eventName, "levelName", levelName, "gameMode", gameMode);
    }

    /// <summary>
    /// The caller supplies the event name, so one method serves several disconnect events.
    /// </summary>
    public static void SendDisconnected(DeltaDNAEventName eventName, string levelName, string gameMode, string reason)
    {
        Record(eventName, "levelName", levelName, "gameMode", gameMode, "reason", reason);
    }

    public static void SendClanEvent(string eventName, string clanName)
    {
        Record(eventName, "clanName", clanName);
    }

    public static void SendUIInteraction(string action, string name, string type)
    {
        Record(DeltaDNAEventName.uiInteraction, "action", action, "name", name, "type", type);
    }

    /// <summary>
    /// The UI interaction variants share one event name and differ only in the key of the fourth
    /// parameter: location, category, cubeId or robotName.
    /// </summary>
    public static void SendUIInteractionLocation(string action, string name, string type, string location)
    {
        Record(DeltaDNAEventName.uiInteraction, "action", action, "name", name, "type", type, "location", location);
    }

    public static void SendUIInteractionCategory(string action, string name, string type, string category)
    {
        Record(DeltaDNAEventName.uiInteraction, "action", action, "name", name, "type", type, "category", category);
    }

    public static void SendUIInteractionCube(string action, string name, string type, string cubeId)
    {
        Record(DeltaDNAEventName.uiInteraction, "action", action, "name", name, "type", type, "cubeId", cubeId);
    }

    public static void SendUIInteractionRobot(string action, string name, string type, string robotName)
    {
        Record(DeltaDNAEventName.uiInteraction, "action", action, "name", name, "type", type, "robotName", robotName);
    }

    public static void SendCRFCollectedEarnings(int amount, int count)
    {
        Record(DeltaDNAEventName.crfCollectedEarnings, "amount", amount, "count", count);
    }

    public static void SendCRFRobotPurchased(uint robotCpu, int price, FasterList<ItemCategory> firstCategories, FasterList<ItemCategory> secondCategories)
    {
        // Each FasterList is passed as a single parameter value; its items are not expanded into
        // separate entries.
        Record(DeltaDNAEventName.robotPurchased, "robotCpu", robotCpu, "price", price, "firstCategories", firstCategories, "secondCategories", secondCategories);
    }

    public static void SendCubesRecycled(long amount, uint cubeCount)
    {
        // The recycled and forged events send the same pair of values under the same keys; only
        // the event name differs.
        Record(DeltaDNAEventName.cubesRecycled, "amount", amount, "cubeCount", cubeCount);
    }

    public static void SendCubesForged(long amount, uint cubeCount)
    {
        Record(DeltaDNAEventName.cubesForged, "amount", amount, "cubeCount", cubeCount);
    }

    public static void SendRobotUploaded(uint robotCpu, FasterList<ItemCategory> firstCategories, FasterList<ItemCategory> secondCategories)
    {
        Record(DeltaDNAEventName.robotUploaded, "robotCpu", robotCpu, "firstCategories", firstCategories, "secondCategories", secondCategories);
    }

    public static void SendRobotControlsChanged(string controlType, bool firstOption, bool secondOption, bool thirdOption)
    {
        Record(DeltaDNAEventName.robotControlsChanged, "controlType", controlType, "firstOption", firstOption, "secondOption", secondOption, "thirdOption", thirdOption);
    }

    public static void SendChatSent(string channel, int messageLength)
    {
        // Sends only the channel name and the message length, never the message text.
        Record(DeltaDNAEventName.chatSent, "channel", channel, "messageLength", messageLength);
    }

    public static void SendChatJoined(string channel)
    {
        Record(DeltaDNAEventName.chatJoined, "channel", channel);
    }

    public static void SendControlsChanged(int controlType)
    {
        // controlType is an int here, whereas SendRobotControlsChanged takes it as a string.
        Record(DeltaDNAEventName.controlsChanged, "controlType", controlType);
    }

    public static void SendSettingsChanged(float firstValue, float secondValue, float thirdValue, float fourthValue, float fifthValue, string text)
    {
        Record(DeltaDNAEventName.settingsChanged, "firstValue", firstValue, "secondValue", secondValue, "thirdValue", thirdValue, "fourthValue", fourthValue,
            "fifthValue", fifthValue, "text", text);
    }

    public static void SendCollectedSeasonReward(int reward)
    {
        Record(DeltaDNAEventName.seasonRewardCollected, "reward", reward);
    }

    public static void SendLeagueStarsChange(string eventName, uint previousStars, uint currentStars)
    {
        // The caller supplies the event name; the previous and current star counts are sent
        // unchanged, and no difference is computed.
        Record(eventName, "previousStars", previousStars, "currentStars", currentStars);
    }

    public static void SendLevelUp(int level)
    {
        Record(DeltaDNAEventName.levelUp, "level", level);
    }

    public static void SendCrateCollected(string source, string category, int count, long value, bool flag)
    {
        Record(DeltaDNAEventName.crateCollected, "source", source, "category", category, "count", count, "value", value, "flag", flag);
    }

    public static void SendPromoCodeActivated(string promoCode, float value)
    {
        Record(DeltaDNAEventName.promoCodeActivated, "promoCode", promoCode, "value", value);
    }

    /// <summary>
    /// eventName is typed as object so that both DeltaDNAEventName values and plain strings fit;
    /// the SDK receives whatever its ToString returns.
    /// </summary>
    private static void Record(object eventName, params object[] namesAndValues)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        // Steps through the array two at a time, with even slots as keys and odd slots as values,
        // so ("a", 1, "b", 2) becomes {a: 1, b: 2}. An odd-length array throws IndexOutOfRange at
        // the final i + 1, and a key that is not a string throws InvalidCast.
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            // Dictionary.Add throws on a repeated key, so each name may appear only once per
            // event.
            parameters.Add((string)namesAndValues[i], namesAndValues[i + 1]);
        }
        // A new dictionary is built for every call, so no parameters carry over from one event to
        // the next.
        AnalyticsSdk.RecordEvent(eventName.ToString(), parameters);
    }
}
