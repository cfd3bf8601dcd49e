/*
 * Base for disposable UI helpers: Init registers listeners through an overridable hook and Dispose
 * removes them through the matching one, so subclasses override both hooks together.
 */
using System;
using UnityEngine;

public class UiDisposable:IDisposable
{
	public virtual void Init()
	{
		AddEventListener();
	}

	protected virtual void AddEventListener()
	{}

	protected virtual void RemoveEventListener()
	{}

	protected Transform GetChild( Transform parent, string childName ) {
		if (parent == null) {
			Log.ETag("assets", "GetChild parent==null");
			return null;
		}
		Transform car = parent.Find( childName );
		if ( car == null ) {
			Log.ETag("assets", "GetChild,找不到:{0}", childName);
		}
		
		return car;
	}
	
	protected T GetElement<T>( Transform parent, string childName ) where T : Component {
		Transform car = GetChild( parent, childName );
		if ( car == null ) {
			Log.ETag("assets", "GetElement 找不到节点{0}", childName);
			// A missing child returns null here; a child without the component also returns null,
			// from GetComponent, and is logged separately below.
			return default(T);
		}
		
		T component = car.GetComponent<T>();
		if ( component == null ) {
			Log.ETag("assets","GetElement 找不到{0}类型的节点{1}", typeof(T).Name, childName);
		}
		
		return component;
	}
	
	public virtual void Dispose()
	{
		RemoveEventListener();
	}
}
