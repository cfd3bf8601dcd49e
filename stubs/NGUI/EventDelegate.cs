// Stands in for NGUI's EventDelegate: a callback held as a delegate or as a (target, method name) pair
// with parameters, and the helpers that run lists of them and add to them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	[Serializable]
	public class Parameter
	{
		public UnityEngine.Object obj;
		public string field;
		object mValue;
		bool mHasValue;

		public Parameter () { }
		public Parameter (UnityEngine.Object obj, string field) { this.obj = obj; this.field = field; }
		public Parameter (object val) { mValue = val; mHasValue = true; }

		public object value
		{
			get
			{
				if (mHasValue) return mValue;
				if (obj == null) return null;
				if (string.IsNullOrEmpty(field)) return obj;
				Type t = obj.GetType();
				PropertyInfo pi = t.GetProperty(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (pi != null) return pi.GetValue(obj, null);
				FieldInfo fi = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				return fi != null ? fi.GetValue(obj) : null;
			}
			set { mValue = value; mHasValue = true; }
		}
	}

	public delegate void Callback ();

	// Kept by Instantiate, as NGUI serializes them: a clone's delegate calls the same target and method.
	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[SerializeField] Parameter[] mParameters;
	Callback mCachedCallback;
	MethodInfo mMethod;

	public bool oneShot = false;

	public EventDelegate () { }
	public EventDelegate (Callback call) { Set(call); }
	public EventDelegate (MonoBehaviour target, string methodName) { Set(target, methodName); }

	/// <summary>Parameters of a (target, method) callback, one per method parameter.</summary>
	public Parameter[] parameters
	{
		get
		{
			if (mParameters == null) Cache();
			return mParameters;
		}
	}

	public bool isValid { get { return mCachedCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); } }

	public void Set (Callback call)
	{
		Clear();
		if (call != null)
		{
			mCachedCallback = call;
			mTarget = call.Target as MonoBehaviour;
			// a raw delegate (lambda, static) has no method name, as in NGUI, so it equals only itself
			mMethodName = mTarget != null ? call.Method.Name : null;
		}
	}

	public void Set (MonoBehaviour target, string methodName)
	{
		Clear();
		mTarget = target;
		mMethodName = methodName;
		Cache();
	}

	void Cache ()
	{
		if (mCachedCallback != null || mTarget == null || string.IsNullOrEmpty(mMethodName))
		{
			if (mParameters == null) mParameters = new Parameter[0];
			return;
		}
		for (Type t = mTarget.GetType(); t != null && mMethod == null; t = t.BaseType)
			mMethod = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
		if (mMethod == null)
		{
			Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
			mParameters = new Parameter[0];
			return;
		}
		ParameterInfo[] info = mMethod.GetParameters();
		if (mParameters != null && mParameters.Length == info.Length) return;
		mParameters = new Parameter[info.Length];
		for (int i = 0; i < info.Length; ++i) mParameters[i] = new Parameter();
	}

	public bool Execute ()
	{
		if (mCachedCallback != null)
		{
			mCachedCallback();
			return true;
		}
		if (mMethod == null) Cache();
		if (mMethod == null) return false;
		object[] args = null;
		if (mParameters != null && mParameters.Length > 0)
		{
			args = new object[mParameters.Length];
			for (int i = 0; i < args.Length; ++i) args[i] = mParameters[i].value;
		}
		mMethod.Invoke(mTarget, args);
		return true;
	}

	public void Clear ()
	{
		mTarget = null;
		mMethodName = null;
		mCachedCallback = null;
		mMethod = null;
		mParameters = null;
	}

	public override bool Equals (object obj)
	{
		if (obj == null) return !isValid;
		if (obj is Callback)
		{
			Callback cb = (Callback)obj;
			if (cb.Equals(mCachedCallback)) return true;
			return mTarget == cb.Target as MonoBehaviour && string.Equals(mMethodName, cb.Method.Name);
		}
		EventDelegate del = obj as EventDelegate;
		if (del == null) return false;
		if (ReferenceEquals(del, this)) return true;
		if (mCachedCallback != null || del.mCachedCallback != null) return Equals(del.mCachedCallback, mCachedCallback);
		return mTarget == del.mTarget && string.Equals(mMethodName, del.mMethodName);
	}

	/// <summary>
	/// Hashes by method name, whereas NGUI's EventDelegate gives every instance the same constant
	/// hash.
	/// </summary>
	public override int GetHashCode () { return mMethodName != null ? mMethodName.GetHashCode() : 0; }

	public override string ToString ()
	{
		if (mTarget == null) return mCachedCallback != null ? "[delegate]" : null;
		return mTarget.GetType() + "/" + mMethodName;
	}

	/// <summary>Runs each delegate of the list in order; one-shot delegates are removed after they run.</summary>
	static public void Execute (List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del != null)
			{
				// An exception thrown here stops the rest of the list in this stub; NGUI builds
				// outside the editor catch and log it, then go on to the next delegate.
				del.Execute();
				if (i >= list.Count) break;
				if (list[i] != del) continue;
				if (del.oneShot)
				{
					list.RemoveAt(i);
					continue;
				}
			}
			++i;
		}
	}

	static public bool IsValid (List<EventDelegate> list)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.isValid) return true;
		}
		return false;
	}

	static public EventDelegate Add (List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	static public EventDelegate Add (List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate d = list[i];
			if (d != null && d.Equals(callback)) return d;
		}
		EventDelegate ed = new EventDelegate(callback);
		ed.oneShot = oneShot;
		list.Add(ed);
		return ed;
	}

	static public void Add (List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }

	static public void Set (List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	static public void Add (List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate d = list[i];
			if (d != null && d.Equals(ev)) return;
		}
		EventDelegate copy = new EventDelegate();
		copy.mTarget = ev.mTarget;
		copy.mMethodName = ev.mMethodName;
		copy.mCachedCallback = ev.mCachedCallback;
		// The copy shares ev's parameter array, so changing one delegate's parameters changes the
		// other's too; NGUI gives the copy its own new array.
		copy.mParameters = ev.mParameters;
		copy.oneShot = oneShot;
		list.Add(copy);
	}
}
