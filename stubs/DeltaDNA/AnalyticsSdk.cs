// Stand-in for the DeltaDNA analytics SDK: started with a user id, environment and development flag, it records each event with its parameters and lists them back.
using System.Collections.Generic;

namespace DeltaDNA
{
    public sealed class RecordedEvent
    {
        public readonly string name;
        public readonly Dictionary<string, object> parameters;

        public RecordedEvent(string name, Dictionary<string, object> parameters)
        {
            this.name = name;
            this.parameters = parameters;
        }
    }

    public static class AnalyticsSdk
    {
        static readonly List<RecordedEvent> _events = new List<RecordedEvent>();

        public static string UserId { get; private set; }
        public static string Environment { get; private set; }
        public static bool IsDevelopment { get; private set; }

        /// <summary>Every event recorded so far, oldest first.</summary>
        public static IReadOnlyList<RecordedEvent> Events
        {
            get { return _events; }
        }

        public static void Start(string userId, string environment, bool isDevelopment)
        {
            UserId = userId;
            Environment = environment;
            IsDevelopment = isDevelopment;
        }

        public static void RecordEvent(string name, Dictionary<string, object> parameters)
        {
            _events.Add(new RecordedEvent(name, parameters));
        }
    }
}
