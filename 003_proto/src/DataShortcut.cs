/*
 * Lazily builds one shared holder for global, push and role config data on the first Instance
 * read, locking so concurrent first reads create it only once; Dispose then disposes each non-null
 * config.
 */
using System;
using UnityEngine;

public class DataShortcut : IDisposable
{
	static DataShortcut _instance;

	public GlobalConfigData	GlobalConfig;
	public PushConfigData	PushConfig;
	public RoleConfigData	RoleConfig;

	DataShortcut()
	{
		GlobalConfig = new GlobalConfigData();
		PushConfig = new PushConfigData();
		RoleConfig = new RoleConfigData();
	}

	static readonly object Locker = new object();
	public static DataShortcut Instance {
		get {
			if (_instance == null) {
				lock (Locker) {
					if (_instance == null) {
						_instance = new DataShortcut ();
					}
				}
			}
			return _instance;
		}
	}



	public void Dispose ()
	{
		if(GlobalConfig != null)
			GlobalConfig.Dispose ();

		if(PushConfig != null)
			PushConfig.Dispose ();

		if(RoleConfig != null)
			RoleConfig.Dispose ();
	}
}
