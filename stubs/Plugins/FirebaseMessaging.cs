// Stands in for Firebase Cloud Messaging (Firebase.Messaging): no push service here; the topics
// the program is subscribed to are recorded in SubscribedTopics for the program and tests to read.
using System.Collections.Generic;

namespace Firebase.Messaging
{
    public static class FirebaseMessaging
    {
        public static readonly List<string> SubscribedTopics = new List<string>();

        public static void Subscribe(string topic)
        {
            if (!SubscribedTopics.Contains(topic))
                SubscribedTopics.Add(topic);
        }

        public static void Unsubscribe(string topic)
        {
            SubscribedTopics.Remove(topic);
        }
    }
}
