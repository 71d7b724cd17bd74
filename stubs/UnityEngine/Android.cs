// Stand-in for Unity's Android bridge AndroidJavaObject / AndroidJavaClass; not Unity itself: no Java behind it, statics are kept per object, UnityPlayer's "currentActivity" is the UnityPlayerActivity stand-in. Nothing here throws.
using System.Collections.Generic;

namespace UnityEngine {
	public class AndroidJavaObject {
		internal Dictionary<string, object> statics = new Dictionary<string, object>();

		internal AndroidJavaObject() {
		}

		public virtual void Call(string methodName, params object[] args) {
		}

		public T GetStatic<T>(string fieldName) {
			object v;
			if (statics.TryGetValue(fieldName, out v) && v is T) return (T)v;
			return default(T);
		}

		public void SetStatic<T>(string fieldName, T val) {
			statics[fieldName] = val;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) {
			if (className == "com.unity3d.player.UnityPlayer") statics["currentActivity"] = UnityPlayerActivity.current;
		}
	}
}
