/*
 * Holds a map from string keys to integer values, starting empty.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AnalyticsEvents
{
    public class EventsManagerData
    {
        public Dictionary<string, int> events = new Dictionary<string, int>();
    }
}
