/*
 * Abstract base for config objects that parse JSON and are disposable.
 */
using System;

namespace Loading {
	public abstract class ConfigData : IDisposable {

		protected ConfigData() {
		}

		public abstract bool Parse(string json);

		public abstract void Dispose();
	}
}
