// Stand-in for the Unity engine's objects and components: plain state that the frame loop in Engine.cs drives.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		public string name { get; set; }

		/// <summary>
		/// Only a null reference converts to false here; in Unity a destroyed object does too.
		/// </summary>
		public static implicit operator bool(Object obj) {
			return (object)obj != null;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object") {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			activeSelf = value;
		}

		/// <summary>
		/// Like the engine's serializer, gives each null public GUIStyle field a new GUIStyle.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			// Unity calls Awake and OnEnable inside AddComponent on an active object; here they
			// wait for the next Engine.Step.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			foreach (FieldInfo field in typeof(T).GetFields())
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
					field.SetValue(component, new GUIStyle());
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Call(methodName, value);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool awake, enabledBefore, started;

		/// <summary>
		/// Messages are found by name, private or public, with no parameter or one.
		/// </summary>
		internal void Call(string methodName, object value = null) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}

		public void Invoke(string methodName, float time) {
			InvokeRepeating(methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.calls.Add(new Engine.Call { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	/// <summary>
	/// World position and rotation; setting a position moves the children by the same offset.
	/// </summary>
	public class Transform : Component {
		Vector3 worldPosition;
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		/// <summary>
		/// A plain world rotation: rotating a parent here neither turns nor moves its children,
		/// unlike Unity.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 position {
			get { return worldPosition; }
			set {
				Vector3 offset = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children)
					child.position += offset;
			}
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void LookAt(Transform target) {
			rotation = Quaternion.LookRotation(target.position - position);
		}

		public void Translate(float x, float y, float z) {
			position += TransformDirection(x, y, z);
		}

		public Vector3 TransformDirection(float x, float y, float z) {
			return rotation * new Vector3(x, y, z);
		}
	}

	public class Camera : Component {
		public float fieldOfView = 60f;

		public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Ray ScreenPointToRay(Vector3 position) {
			float tan = System.MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			Vector3 local = new Vector3((position.x / Screen.width * 2f - 1f) * tan * Screen.width / Screen.height, (position.y / Screen.height * 2f - 1f) * tan, 1f);
			// The ray starts at the camera's position; Unity starts it on the near clip plane.
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	/// <summary>
	/// A sphere of radius around its transform.
	/// </summary>
	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public enum RigidbodyConstraints { None, FreezeAll = 126 }

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;

		public Vector3 position => transform.position;

		public void MovePosition(Vector3 position) {
			transform.position = position;
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState {
		public WrapMode wrapMode;
		public int layer;
	}

	/// <summary>
	/// Keeps the clip that plays (null when stopped) and a state per clip name.
	/// </summary>
	public class Animation : Component {
		public WrapMode wrapMode;
		public string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : states[name] = new AnimationState();

		public void Stop() {
			playing = null;
		}

		public void Play(string animation) {
			playing = animation;
		}

		/// <summary>
		/// Switches at once, unlike Unity, which blends from the current clip over a fade time.
		/// </summary>
		public void CrossFade(string animation) {
			playing = animation;
		}
	}

	public class AudioClip : Object {
	}

	/// <summary>
	/// No sound device: counts what it was asked to play.
	/// </summary>
	public class AudioSource : Component {
		public int oneShotsPlayed;

		public void PlayOneShot(AudioClip clip, float volumeScale) {
			oneShotsPlayed++;
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Material : Object {
		Dictionary<string, Vector4> values = new Dictionary<string, Vector4>();

		public Vector4 GetVector(string name) {
			return values.TryGetValue(name, out Vector4 value) ? value : new Vector4(0f, 0f, 0f, 0f);
		}

		public float GetFloat(string name) {
			return GetVector(name).x;
		}

		public void SetVector(string name, Vector4 value) {
			values[name] = value;
		}

		public void SetFloat(string name, float value) {
			values[name] = new Vector4(value, 0f, 0f, 0f);
		}
	}

	public class Renderer : Component {
		public Material sharedMaterial;
	}

	public class ExecuteInEditMode : System.Attribute {
	}
}
