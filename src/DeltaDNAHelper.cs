using System;
using System.Collections.Generic;
using Svelto.DataStructures;

internal static class DeltaDNAHelper
{
    public static void InitialiseDeltaDNA(string userId, string environment, bool isDevelopment)
    {
        throw new NotImplementedException();
    }

    public static void SendEvent(DeltaDNAEventName eventName)
    {
        throw new NotImplementedException();
    }

    public static void SendFrameRate(string levelName, int averageFrameRate, int minimumFrameRate)
    {
        throw new NotImplementedException();
    }

    public static void SendError(string error)
    {
        throw new NotImplementedException();
    }

    public static void SendSteamBundlePurchased(string bundleName, float price)
    {
        throw new NotImplementedException();
    }

    public static void SendGameStartedEvent(string launchMode, string loginType, bool isFirstStart)
    {
        throw new NotImplementedException();
    }

    public static void SendGameLoadingEvent(string loadingStep)
    {
        throw new NotImplementedException();
    }

    public static void SendOnLoginPlayerData(int a, uint b, long c, int d, int e, bool f, int g, string h, string premiumType)
    {
        throw new NotImplementedException();
    }

    public static void SendOnLoggedInSettings(string a, string b, bool c, bool d, bool e, int f, bool g, bool h, bool i, bool j, bool k, string l, string m, int n, int o)
    {
        throw new NotImplementedException();
    }

    public static void SendLevelStarted(string levelName, string gameMode)
    {
        throw new NotImplementedException();
    }

    public static void SendLevelStarted(string levelName, string gameMode, uint value, bool firstFlag, string text, bool secondFlag, int count)
    {
        throw new NotImplementedException();
    }

    public static void SendLevelEnded(string levelName, string gameMode)
    {
        throw new NotImplementedException();
    }

    public static void SendLevelEnded(string levelName, string gameMode, string result, uint value)
    {
        throw new NotImplementedException();
    }

    public static void SendBattleResult(string eventName, string battleId, string levelName, string gameMode, Dictionary<string, uint> battleStats)
    {
        throw new NotImplementedException();
    }

    public static void SendLeftBattleBeforeEnd(string eventName, string levelName, string gameMode)
    {
        throw new NotImplementedException();
    }

    public static void SendDisconnected(DeltaDNAEventName eventName, string levelName, string gameMode, string reason)
    {
        throw new NotImplementedException();
    }

    public static void SendClanEvent(string eventName, string clanName)
    {
        throw new NotImplementedException();
    }

    public static void SendUIInteraction(string action, string name, string type)
    {
        throw new NotImplementedException();
    }

    public static void SendUIInteractionLocation(string action, string name, string type, string location)
    {
        throw new NotImplementedException();
    }

    public static void SendUIInteractionCategory(string action, string name, string type, string category)
    {
        throw new NotImplementedException();
    }

    public static void SendUIInteractionCube(string action, string name, string type, string cubeId)
    {
        throw new NotImplementedException();
    }

    public static void SendUIInteractionRobot(string action, string name, string type, string robot)
    {
        throw new NotImplementedException();
    }

    public static void SendCRFCollectedEarnings(int amount, int count)
    {
        throw new NotImplementedException();
    }

    public static void SendCRFRobotPurchased(uint robotCpu, int price, FasterList<ItemCategory> first, FasterList<ItemCategory> second)
    {
        throw new NotImplementedException();
    }

    public static void SendCubesRecycled(long amount, uint cubeCount)
    {
        throw new NotImplementedException();
    }

    public static void SendCubesForged(long amount, uint cubeCount)
    {
        throw new NotImplementedException();
    }

    public static void SendRobotUploaded(uint robotCpu, FasterList<ItemCategory> first, FasterList<ItemCategory> second)
    {
        throw new NotImplementedException();
    }

    public static void SendRobotControlsChanged(string controlType, bool a, bool b, bool c)
    {
        throw new NotImplementedException();
    }

    public static void SendChatSent(string channel, int messageLength)
    {
        throw new NotImplementedException();
    }

    public static void SendChatJoined(string channel)
    {
        throw new NotImplementedException();
    }

    public static void SendControlsChanged(int controlType)
    {
        throw new NotImplementedException();
    }

    public static void SendSettingsChanged(float a, float b, float c, float d, float e, string text)
    {
        throw new NotImplementedException();
    }

    public static void SendCollectedSeasonReward(int reward)
    {
        throw new NotImplementedException();
    }

    public static void SendLeagueStarsChange(string eventName, uint previousStars, uint currentStars)
    {
        throw new NotImplementedException();
    }

    public static void SendLevelUp(int level)
    {
        throw new NotImplementedException();
    }

    public static void SendCrateCollected(string source, string category, int count, long value, bool flag)
    {
        throw new NotImplementedException();
    }

    public static void SendPromoCodeActivated(string promoCode, float value)
    {
        throw new NotImplementedException();
    }
}
