using UnityEngine;

namespace naichilab
{
    public class EventDictionary : MonoBehaviour
    {
        private EventScriptableObject[] events;

        private void Awake()
        {
            events = Resources.LoadAll<EventScriptableObject>("Events");
        }

        public EventScriptableObject GetRandomEvent()
        {
            return events[Random.Range(0, events.Length)];
        }
    }
}
