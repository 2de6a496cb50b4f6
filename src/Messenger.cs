/// <summary>
/// Routes events named by strings to registered delegates, with one static class for each arity
/// from zero to three arguments. Every class reads and writes the table taken from
/// MessengerInternal.eventTable. Each calls MessengerInternal hooks before adding, around removing
/// and before broadcasting. Listeners for one name are combined into a multicast delegate.
/// Broadcast looks up the name, casts the stored delegate to its own signature and invokes it. A
/// listener registered with different argument types than a later broadcast makes that broadcast
/// throw.
/// </summary>
public static class Messenger
{
	#region Internal variables
	
	static private System.Collections.Generic.Dictionary<string, System.Delegate> eventTable = MessengerInternal.eventTable;
	#endregion
	
	#region Message logging and transation inplementation

	//No parameters
	static public void AddListener(string eventType, Callback handler){	  MessengerInternal.OnListenerAdding(eventType, handler);
	    // The indexer read needs the key to exist, so this depends on OnListenerAdding running
	    // first. Casting a null entry gives null, and null plus handler is just handler. Adding
	    // the same handler twice makes it run twice per broadcast.
	    eventTable[eventType] = (Callback)eventTable[eventType] + handler;
	}
	
	
	//No parameters
	static public void RemoveListener(string eventType, Callback handler){	  MessengerInternal.OnListenerRemoving(eventType, handler);   
	  
	  // Delegate subtraction removes the last matching occurrence of handler. If that was the only
	  // one, null is stored before OnListenerRemoved runs.
	  eventTable[eventType] = (Callback)eventTable[eventType] - handler;
	  
	  MessengerInternal.OnListenerRemoved(eventType);
	}
	
	
	static public void Broadcast(string eventType){	  Broadcast(eventType, MessengerInternal.DEFAULT_MODE);
	}
	
		
	//No parameters
	static public void Broadcast(string eventType, MessengerMode mode)
	{
	  // The hook runs even when the name has no entry.
	  MessengerInternal.OnBroadcasting(eventType, mode);
	  
	  //Broadcast the message
	  if (eventTable.ContainsKey(eventType))
	  {
	    // as yields null both for a null entry and for a delegate of another signature, and either
	    // case throws below. A name with no entry falls through, and nothing is called.
	    Callback callback = eventTable[eventType] as Callback;
	    
	    if (callback != null)
	    {
	      // Runs the combined handlers in the order they were added. If one throws, the later ones
	      // do not run.
	      callback();
	    }
	    else
	    {
	      throw MessengerInternal.CreateBroadcastSignatureException(eventType);
	    }
	  }
	}
	#endregion
}


/// <summary>
/// Messenger class that supports one parameter
/// </summary>
/// <typeparam name="T"></typeparam>
static public class Messenger<T>
{
	static private System.Collections.Generic.Dictionary<string, System.Delegate> eventTable = MessengerInternal.eventTable;
	
	//Single parameter
	static public void AddListener(string eventType, Callback<T> handler){
	MessengerInternal.OnListenerAdding(eventType, handler);
	  // Callback<T> is a distinct delegate type for each T. If the stored delegate was registered
	  // with another T, this cast throws instead of combining.
	  eventTable[eventType] = (Callback<T>)eventTable[eventType] + handler;
	}
	
	
	//Single parameter
	static public void RemoveListener(string eventType, Callback<T> handler){	  MessengerInternal.OnListenerRemoving(eventType, handler);   
	  
	  // Removal must use the same T as registration, or the cast fails.
	  eventTable[eventType] = (Callback<T>)eventTable[eventType] - handler;
	  
	  MessengerInternal.OnListenerRemoved(eventType);
	}
	
		
	//Single parameter
	static public void Broadcast(string eventType, T arg1)
	{	Broadcast(eventType, arg1, MessengerInternal.DEFAULT_MODE);
	}
	
		
	//Single parameter
	static public void Broadcast(string eventType, T arg1, MessengerMode mode)
	{	MessengerInternal.OnBroadcasting(eventType, mode);
	  
	  //Broadcast the message
	  if (eventTable.ContainsKey (eventType))
	  {
	    // For example, Broadcast<bool>("ShowPlay", false) against a listener registered as
	    // Callback<int> gets null here and throws.
	    Callback<T> callback = eventTable[eventType] as Callback<T>;
	    
	    if (callback != null)
	    {
	      callback(arg1);
	    }
	    else
	    {
	      throw MessengerInternal.CreateBroadcastSignatureException(eventType);
	    }
	  }
	}
}


/// <summary>
/// Messenger class that supports two parameters
/// </summary>
/// <typeparam name="T"></typeparam>
/// <typeparam name="U"></typeparam>
static public class Messenger<T, U>
{
	static private System.Collections.Generic.Dictionary<string, System.Delegate> eventTable = MessengerInternal.eventTable;

	
	//Two parameters
	static public void AddListener(string eventType, Callback<T, U> handler){	  MessengerInternal.OnListenerAdding(eventType, handler);
	  // Both type arguments must match the stored delegate for the cast to succeed.
	  eventTable[eventType] = (Callback<T, U>)eventTable[eventType] + handler;
	}
	
	
	//Two parameters
	static public void RemoveListener(string eventType, Callback<T, U> handler){	  MessengerInternal.OnListenerRemoving(eventType, handler);   
	  
	  eventTable[eventType] = (Callback<T, U>)eventTable[eventType] - handler;
	  
	  MessengerInternal.OnListenerRemoved(eventType);
	}
	
		
	//Two parameters
	static public void Broadcast(string eventType, T arg1, U arg2)
	{	Broadcast(eventType, arg1, arg2, MessengerInternal.DEFAULT_MODE);
	}
	
		
	//Two parameters
	static public void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode)
	{	MessengerInternal.OnBroadcasting(eventType, mode);
	  
	  //Broadcast the message
	  if (eventTable.ContainsKey (eventType))
	  {
	    // A mismatch in either T or U gives null and ends in the exception.
	    Callback<T, U> callback = eventTable[eventType] as Callback<T, U>;
	    
	    if (callback != null)
	    {
	      callback(arg1, arg2);
	    }
	    else
	    {
	      throw MessengerInternal.CreateBroadcastSignatureException(eventType);
	    }
	  }
	}
}



/// <summary>
/// Messenger class that supports three parameters
/// </summary>
/// <typeparam name="T"></typeparam>
/// <typeparam name="U"></typeparam>
/// <typeparam name="V"></typeparam>
static public class Messenger<T, U, V>
{
	static private System.Collections.Generic.Dictionary<string, System.Delegate> eventTable = MessengerInternal.eventTable;
	
	//Three parameters
	static public void AddListener(string eventType, Callback<T, U, V> handler){	  MessengerInternal.OnListenerAdding(eventType, handler);
	  // The same combining rules apply, with all three type arguments matched.
	  eventTable[eventType] = (Callback<T, U, V>)eventTable[eventType] + handler;
	}
	
	
	//Three parameters
	static public void RemoveListener(string eventType, Callback<T, U, V> handler){	  MessengerInternal.OnListenerRemoving(eventType, handler);   
	  
	  eventTable[eventType] = (Callback<T, U, V>)eventTable[eventType] - handler;
	  
	  MessengerInternal.OnListenerRemoved(eventType);
	}

		
	//Three parameters
	static public void Broadcast(string eventType, T arg1, U arg2, V arg3)
	{	Broadcast(eventType, arg1, arg2, arg3, MessengerInternal.DEFAULT_MODE);
	}
	
		
	//Three parameters
	static public void Broadcast(string eventType, T arg1, U arg2, V arg3, MessengerMode mode)
	{	MessengerInternal.OnBroadcasting(eventType, mode);
	  
	  //Broadcast the message
	  if (eventTable.ContainsKey (eventType))
	  {
	    // Any differing type argument among T, U and V gives null here.
	    Callback<T, U, V> callback = eventTable[eventType] as Callback<T, U, V>;
	    
	    if (callback != null)
	    {
	      callback(arg1, arg2, arg3);
	    }
	    else
	    {
	      throw MessengerInternal.CreateBroadcastSignatureException(eventType);
	    }
	  }
	}	
}
