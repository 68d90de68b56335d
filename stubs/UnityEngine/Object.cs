// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// Object: names, lifetime (Destroy, DontDestroyOnLoad), Instantiate as a deep clone of a hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		static int nextId = 1;
		[NonSerialized] internal bool destroyed;
		[NonSerialized] int instanceId = nextId++;
		[NonSerialized] string objectName = "";

		public virtual string name {
			get {return objectName;}
			set {objectName = value;}
		}

		public int GetInstanceID() {
			return instanceId;
		}

		public override string ToString() {
			return name + " (" + GetType().Name + ")";
		}

		public override bool Equals(object other) {
			return ReferenceEquals(this, other) || (other == null && destroyed);
		}

		public override int GetHashCode() {
			return instanceId;
		}

		static bool IsNull(Object o) {
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) {
				return an && bn;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return !IsNull(o);
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0);
		}

		/// <summary>Destroyed at the end of the frame (or after t seconds of game time).</summary>
		public static void Destroy(Object obj, float t) {
			if (IsNull(obj)) {
				return;
			}
			Engine.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj) {
			if (!IsNull(obj)) {
				Engine.DestroyNow(obj);
			}
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) {
				go.transform.root.gameObject.persistent = true;
			}
		}

		public static Object FindObjectOfType(Type type) {
			foreach (Object o in Engine.FindAll(type)) {
				return o;
			}
			return null;
		}

		public static Object[] FindObjectsOfType(Type type) {
			return new List<Object>(Engine.FindAll(type)).ToArray();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Clone(original, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object {
			return (T)Clone(original, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			return (T)Clone(original, position, rotation);
		}

		// ---- cloning ----

		static Object Clone(Object original, Vector3? position, Quaternion? rotation) {
			if (IsNull(original)) {
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject go = original as GameObject;
			Component component = original as Component;
			if (go == null && component == null) {
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				var same = new Dictionary<object, object>();
				CopyFields(original, copy, same);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject source = go ?? component.gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CloneTree(source, null, map);
			clone.name = source.name + "(Clone)";
			Transform t = clone.transform;
			t.localPosition = position ?? source.transform.position;
			t.localRotation = rotation ?? source.transform.rotation;
			t.localScale = source.transform.localScale;
			foreach (var pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			Engine.OnCreated(clone);
			return go != null ? (Object)clone : (Object)map[component];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map) {
			GameObject copy = new GameObject(source.name, false);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			Transform t = copy.transform;
			if (parent != null) {
				t.SetParentRaw(parent);
				t.localPosition = source.transform.localPosition;
				t.localRotation = source.transform.localRotation;
				t.localScale = source.transform.localScale;
			}
			foreach (Component c in source.components) {
				if (c is Transform) {
					continue;
				}
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(cc);
				map[c] = cc;
			}
			for (int i = 0; i < source.transform.childCount; i++) {
				CloneTree(source.transform.GetChild(i).gameObject, t, map);
			}
			return copy;
		}

		static readonly Dictionary<Type, FieldInfo[]> serializedFields = new Dictionary<Type, FieldInfo[]>();

		/// <summary>The fields the engine would serialize: public or [SerializeField], not [NonSerialized].</summary>
		static FieldInfo[] SerializedFields(Type type) {
			FieldInfo[] result;
			if (serializedFields.TryGetValue(type, out result)) {
				return result;
			}
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) {
						continue;
					}
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) {
						list.Add(f);
					}
				}
			}
			result = list.ToArray();
			serializedFields[type] = result;
			return result;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map) {
			foreach (FieldInfo f in SerializedFields(from.GetType())) {
				object value;
				if (CloneValue(f.GetValue(from), f.FieldType, map, out value)) {
					f.SetValue(to, value);
				}
			}
		}

		static bool CloneValue(object value, Type declared, Dictionary<object, object> map, out object result) {
			result = value;
			if (value == null) {
				return true;
			}
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string) {
				return true;
			}
			if (value is Object) {
				object mapped;
				if (map.TryGetValue(value, out mapped)) {
					result = mapped;
				}
				return true;
			}
			if (type.IsArray) {
				Array array = (Array)value;
				Type element = type.GetElementType();
				Array copy = Array.CreateInstance(element, array.Length);
				for (int i = 0; i < array.Length; i++) {
					object item;
					CloneValue(array.GetValue(i), element, map, out item);
					copy.SetValue(item, i);
				}
				result = copy;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				IList list = (IList)value;
				IList copy = (IList)Activator.CreateInstance(type);
				Type element = type.GetGenericArguments()[0];
				foreach (object o in list) {
					object item;
					CloneValue(o, element, map, out item);
					copy.Add(item);
				}
				result = copy;
				return true;
			}
			if (type.Namespace == "UnityEngine" && type.IsValueType) {
				return true;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false)) {
				object copy = type.IsValueType ? value : type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
				CopyFields(value, copy, map);
				result = copy;
				return true;
			}
			return false;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}
}
