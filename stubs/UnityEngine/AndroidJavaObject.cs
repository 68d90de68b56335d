// Engine stand-in: not the engine and not a billing service; plain own code for this project.
// The store's billing plug-in (class com.prime31.IABPlugin) answers unpaid: billing is supported,
// a purchase fails and a restore finds nothing. Its answers come on a following frame as messages
// to the GameObject IABAndroidManager, as the plug-in's do. Only a test's own call to AnswerPaid
// makes it answer paid. Any other Java class does nothing and returns defaults.
using System.Collections.Generic;

namespace UnityEngine {

	public class AndroidJavaObject {
		const string BILLING_PLUGIN = "com.prime31.IABPlugin";
		const string MANAGER = "IABAndroidManager";
		static bool paid;
		static readonly List<string> owned = new List<string>();
		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args) {
			this.className = className;
		}

		/// <summary>For a test only: from now on purchases succeed.</summary>
		public static void AnswerPaid() {
			paid = true;
		}

		internal static void Reset() {
			paid = false;
			owned.Clear();
		}

		public void Call(string methodName, params object[] args) {
			if (className != BILLING_PLUGIN) {
				return;
			}
			switch (methodName) {
			case "init":
			case "startCheckBillingAvailableRequest":
				Answer("billingSupported", "1");
				break;
			case "purchaseProduct":
				string product = (string)args[0];
				if (paid) {
					owned.Add(product);
					Answer("purchaseSucceeded", product);
				} else {
					Answer("purchaseFailed", product);
				}
				break;
			case "restoreTransactions":
				foreach (string id in owned) {
					Answer("purchaseSucceeded", id);
				}
				Answer("transactionsRestored", "");
				break;
			}
		}

		static void Answer(string message, string value) {
			Engine.Later(() => {
				GameObject manager = GameObject.Find(MANAGER);
				if (manager != null) {
					manager.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
				}
			});
		}

		public T Call<T>(string methodName, params object[] args) {
			Call(methodName, args);
			return default(T);
		}

		public T GetStatic<T>(string fieldName) {
			return default(T);
		}

		public T CallStatic<T>(string methodName, params object[] args) {
			if (className == BILLING_PLUGIN && methodName == "instance" && typeof(T) == typeof(AndroidJavaObject)) {
				return (T)(object)new AndroidJavaObject(BILLING_PLUGIN);
			}
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}
	}
}
