/*
 * Reads hover blade settings from ItemsServer, copies them into a HoverBladeItem, and gives the
 * answer set by SetAnswer an inventory holding only that blade. SetAnswer must run before Execute.
 */
using System.Collections.Generic;
using Simulation.Hardware.Movement.Hovers;
using Svelto.ServiceLayer;
using WebServices;

internal sealed class ItemsRequest : IServiceRequest, IAnswerOnComplete<ItemsAnswer>
{
    /// <summary>
    /// Null until SetAnswer runs, and Execute calls succeed on it.
    /// </summary>
    private IServiceAnswer<ItemsAnswer> _answer;

    /// <summary>
    /// Returns this same request, so setup and the call that follows can be chained.
    /// </summary>
    public IServiceRequest SetAnswer(IServiceAnswer<ItemsAnswer> answer)
    {
        _answer = answer;
        return this;
    }

    /// <summary>
    /// The web services answer at once, so the answer is delivered before Execute returns.
    /// </summary>
    public void Execute()
    {
        // The category key is the enum's name, "HoverBlade"; a missing category or setting key
        // throws KeyNotFoundException from the dictionary indexer.
        Dictionary<string, float> settings = ItemsServer.GetItems()[ItemCategory.HoverBlade.ToString()];
        // Each of the thirteen fields reads the settings key of the same name.
        HoverBladeItem blade = new HoverBladeItem
        {
            friction = settings["friction"],
            responsiveness = settings["responsiveness"],
            torqueLimit = settings["torqueLimit"],
            reducedTorque = settings["reducedTorque"],
            minimalTorque = settings["minimalTorque"],
            alignmentGain = settings["alignmentGain"],
            torqueMultiplier = settings["torqueMultiplier"],
            speed = settings["speed"],
            dampingFactor = settings["dampingFactor"],
            springStrength = settings["springStrength"],
            forceOffsetHeight = settings["forceOffsetHeight"],
            maxHeight = settings["maxHeight"],
            heightTolerance = settings["heightTolerance"]
        };
        Dictionary<ItemCategory, object> inventory = new Dictionary<ItemCategory, object>();
        inventory.Add(ItemCategory.HoverBlade, blade);
        _answer.succeed(new ItemsAnswer(inventory));
    }
}
