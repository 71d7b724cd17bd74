// Stands in for the game's Android activity (UnityPlayer.currentActivity, Java side); not it: each call is logged with the statics set on it and nothing is answered, so DoBuyThing/DoAndBuyThing stay unpaid.
using System.Globalization;
using System.Text;
using UnityEngine.Host;

namespace UnityEngine {
	internal sealed class UnityPlayerActivity : AndroidJavaObject {
		internal static UnityPlayerActivity current = new UnityPlayerActivity();

		// DoLevel, QuitGame, MoreGame, DoBuyThing, DoAndBuyThing, DoBuySucessUmeng or any other: e.g. "Android: DoBuyThing buyThingId=5172524 buyThingNumber=1"
		public override void Call(string methodName, params object[] args) {
			StringBuilder s = new StringBuilder("Android: " + methodName);
			foreach (var kv in statics) s.Append(" " + kv.Key + "=" + System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			Engine.Log(s.ToString());
		}
	}
}
