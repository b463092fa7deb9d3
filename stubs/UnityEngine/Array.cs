// A plain stand-in for UnityScript's Array, not UnityScript: only what the scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang {
	public class Array {
		List<object> items = new List<object>();

		public virtual void Add(object item) {
			items.Add(item);
		}

		public virtual int length {
			get { return items.Count; }
		}
	}
}
