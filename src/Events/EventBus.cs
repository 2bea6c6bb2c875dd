/*
 * A static publish/subscribe hub. Listeners are added with a priority and a key into groups, one
 * per priority/key pair, held in a list sorted highest priority first. FireEvent walks a snapshot
 * of that list. Each group invokes its delegate synchronously when its key is "*" or equals the
 * event's key. A listener therefore runs on the firer's thread, after every group of higher
 * priority.
 */
using System;
using System.Collections.Generic;

namespace HomeBase.Events
{
    

    public static class EventBus
    {
        public const string EVENT_KEY_LISTINGS = "LISTINGS";
        public const string EVENT_KEY_WANTS = "WANTS";
        public const string EVENT_KEY_CLIENTS = "CLIENTS";
        public const string EVENT_KEY_INVOICES = "INVOICES";
        public const string EVENT_KEY_INVOICEITEM = "INVOICEITEM";
        public const string EVENT_KEY_LISTTYPE = "LISTTYPE";
        public const string EVENT_KEY_LISTITEM = "LISTITEM";
        public const string EVENT_KEY_UPLOADSTATUS = "UPLOADSTATUS";
        public const string EVENT_KEY_VALIDATIONSTATUS = "VALIDATIONSTATUS";
        public const string EVENT_KEY_GLOBAL = "GLOBAL";
        public const string EVENT_KEY_SESSIONSTATISTICS = "SESSIONSTATISTICS";
        public const string EVENT_KEY_IMPORTSTATISTICS = "IMPORTSTATISTICS";
        public const string EVENT_KEY_EXPORTSTATISTICS = "EXPORTSTATISTICS";

        public const int PRIORITY_LOWEST = 0;
        public const int PRIORITY_LOW = 50;
        public const int PRIORITY_MEDIUM = 100;
        public const int PRIORITY_HIGH = 150;
        public const int PRIORITY_HIGHEST = 200;

        public const string KEY_ALL = "*";

        /// <summary>
        /// Kept sorted by descending priority so that FireEvent reaches higher priorities first.
        /// </summary>
        private static List<EventListenerGroup> _listenGroupsByPriority = 
            new List<EventListenerGroup>();

        /// <summary>
        /// BinarySearch uses the group's CompareTo (priority descending, then key) to find an
        /// existing group. If none is found, the new group is appended and the list re-sorted. For
        /// example, adding (100, "WANTS") and then (200, "*") yields [200 "*", 100 "WANTS"].
        /// </summary>
        private static EventListenerGroup GetOrCreateGroup(int priority, string key)
        {
            EventListenerGroup newGroup = new EventListenerGroup(priority, key);

            int existsIndex = _listenGroupsByPriority.BinarySearch(newGroup);

            if (existsIndex < 0)
            {
                _listenGroupsByPriority.Add(newGroup);
                _listenGroupsByPriority.Sort(
                    delegate (EventListenerGroup x, EventListenerGroup y)
                    {
                        return y.Priority - x.Priority;
                    }
                    );
            }
            else
            {
                newGroup = _listenGroupsByPriority[existsIndex];
            }

            return newGroup;
        }

        /// <summary>
        /// Delegates combine with +=, so adding the same listener twice makes it run twice per
        /// event.
        /// </summary>
        public static void AddListener(int priority, string key, EventListener newListener)
        {
            EventListenerGroup group = GetOrCreateGroup(priority, key);

            group.Listeners += newListener;
        }

        /// <summary>
        /// Removes one occurrence of the delegate from every group. Emptied groups stay in the
        /// list, and firing them does nothing because of the null check.
        /// </summary>
        public static void RemoveListener(EventListener deadListener)
        {
            foreach (EventListenerGroup group in _listenGroupsByPriority)
            {
                group.Listeners -= deadListener;
            }
        }

        /// <summary>
        /// ToArray takes a snapshot, so a listener that adds a new group during dispatch does not
        /// alter the list being enumerated, which would otherwise throw.
        /// </summary>
        public static void FireEvent(BaseEvent eventToFire)
        {
            foreach (EventListenerGroup group in _listenGroupsByPriority.ToArray())
            {
                group.FireEvent(eventToFire);
            }

        }
    }

    class EventListenerGroup : IComparable
    {
        EventListener _listeners;
        int _priority = EventBus.PRIORITY_MEDIUM;
        string _key = EventBus.KEY_ALL;

        public EventListenerGroup(int priority, string key)
        {
            _priority = priority;
            _key = key;
        }

        public int Priority
        {
            get { return _priority; }
        }

        public string KeyFilter
        {
            get { return _key; }
        }

        public EventListener Listeners
        {
            get { return _listeners; }
            set { _listeners = value; }
        }

        public override int GetHashCode()
        {
            return Priority | KeyFilter.GetHashCode();
        }

        /// <summary>
        /// Two groups are equal when their priorities and keys both match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is EventListenerGroup)
                return (CompareTo(obj) == 0);
            else
                return false;
        }

        /// <summary>
        /// Returns other minus this priority, so a higher priority sorts first: this 200 against
        /// other 100 gives -100. Equal priorities fall back to comparing the key strings.
        /// </summary>
        public int CompareTo(object other)
        {
            EventListenerGroup otherGroup = other as EventListenerGroup;

            int compValue = otherGroup.Priority - Priority;

            if (compValue == 0)
                compValue = KeyFilter.CompareTo(otherGroup.KeyFilter);

            return compValue;
        }

        /// <summary>
        /// Matching uses exact string equality. A group keyed "*" receives every event.
        /// </summary>
        public void FireEvent(BaseEvent eventToFire)
        {
            if ((_key == EventBus.KEY_ALL) || (_key == eventToFire.Key))
            {
                if (_listeners != null)
                    _listeners(eventToFire);
            }

        }
    }
}
