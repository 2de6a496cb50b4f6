/*
 * Holds one delegate per event name in a shared table and checks adding, removing and broadcasting
 * against it. A key is added before a listener is combined in and removed once its value is null
 * again, so an event whose last listener is gone has no key. Removal demands a non-null value of
 * the very same delegate type.
 */
using System;
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);

public enum MessengerMode
{
	DONT_REQUIRE_LISTENER,
	REQUIRE_LISTENER,
}

/// <summary>
/// The table and the checks that every arity of Messenger shares. Messages sent to screens with no
/// listener are dropped by default.
/// </summary>
static public class MessengerInternal
{
	static public Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
	static public readonly MessengerMode DEFAULT_MODE = MessengerMode.DONT_REQUIRE_LISTENER;

	static public void OnListenerAdding(string eventType, Delegate listenerBeingAdded)
	{
		if (!eventTable.ContainsKey(eventType))
		{
			eventTable.Add(eventType, null);
		}
	}

	static public void OnListenerRemoving(string eventType, Delegate listenerBeingRemoved)
	{
		Delegate d;
		// A key holding null counts as having no listener.
		if (!eventTable.TryGetValue(eventType, out d) || d == null)
		{
			throw new InvalidOperationException(string.Format("Removing a listener of \"{0}\", which has no listener.", eventType));
		}
		// Types must match exactly: a Callback<string> against a key of Callback<int> listeners
		// throws.
		if (d.GetType() != listenerBeingRemoved.GetType())
		{
			throw new InvalidOperationException(string.Format("Removing a listener of type {0} from \"{1}\", whose listeners are {2}.", listenerBeingRemoved.GetType().Name, eventType, d.GetType().Name));
		}
	}

	static public void OnListenerRemoved(string eventType)
	{
		if (eventTable[eventType] == null)
		{
			eventTable.Remove(eventType);
		}
	}

	static public void OnBroadcasting(string eventType, MessengerMode mode)
	{
		// In the default mode a missing key passes, and the broadcast has nothing to run.
		if (mode == MessengerMode.REQUIRE_LISTENER && !eventTable.ContainsKey(eventType))
		{
			throw new InvalidOperationException(string.Format("Broadcasting \"{0}\", which has no listener.", eventType));
		}
	}

	static public Exception CreateBroadcastSignatureException(string eventType)
	{
		return new InvalidOperationException(string.Format("Broadcasting \"{0}\" with another signature than its listeners.", eventType));
	}
}
