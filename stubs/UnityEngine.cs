// A stand-in for the Unity engine: only the members that src/, example/ and tests/ call. There is no
// renderer: the screen is blank. The console is the sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
			=> new GameObject(original.name + "(Clone)") { transform = { position = position, rotation = rotation } };
		/// <summary>
		/// Removes the object at once; Unity destroys it only after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj) { GameObject.scene.Remove(obj as GameObject); }
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject>();
		public Transform transform = new Transform();
		public AudioSource audio;
		public GameObject gameObject => this;
		public GameObject(string name) { this.name = name; scene.Add(this); }
		public static GameObject Find(string name) => scene.Find(g => g.name == name);
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			audio = component as AudioSource ?? audio;
			component.SendMessage("Awake");
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public void SendMessage(string methodName) {
			// Calls the method on this component only and does nothing if it is missing; Unity
			// calls it on every MonoBehaviour of the GameObject.
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public class MonoBehaviour : Component {
		public static void print(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Runs the coroutine to its end at once, ignoring what it yields; Unity resumes it at each
		/// yield on later frames.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { while(routine.MoveNext()) { } }
	}

	public class Transform {
		public Vector3 position, eulerAngles;
		public Quaternion rotation;
		public Transform parent;
		public void Rotate(Vector3 axis, float angle) {
			eulerAngles = new Vector3(eulerAngles.x + axis.x * angle, eulerAngles.y + axis.y * angle, eulerAngles.z + axis.z * angle);
		}
	}

	public record struct Vector2(float x, float y);

	public record struct Vector3(float x, float y, float z) {
		public static readonly Vector3 zero = default, forward = new Vector3(0, 0, 1);
	}

	public record struct Quaternion(float x, float y, float z, float w) {
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);
	}

	public record struct Rect(float x, float y, float width, float height);

	// Only scaling: the scripts call TRS with no move and no turn.
	public record struct Matrix4x4(float m00, float m11) {
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4(s.x, s.y);
	}

	public enum EventType { MouseDown, MouseUp }

	public class Event {
		public static Event current = new Event();
		public EventType type;
		public Vector2 mousePosition;
	}

	public class GUISkin { }

	public static class GUI {
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		public static bool Button(Rect position, Texture image) => Hit(position, EventType.MouseUp);
		public static bool Button(Rect position, string text, string style) => Hit(position, EventType.MouseUp);
		public static bool RepeatButton(Rect position, string text, string style) => Hit(position, EventType.MouseDown);
		static bool Hit(Rect r, EventType type) {
			Event e = Event.current;
			float x = e.mousePosition.x / matrix.m00, y = e.mousePosition.y / matrix.m11;
			return e.type == type && x >= r.x && y >= r.y && x < r.x + r.width && y < r.y + r.height;
		}
	}

	public static class Resources {
		public static Object Load(string path, Type systemTypeInstance) {
			bool prefab = systemTypeInstance == typeof(GameObject);
			if(!File.Exists(AppContext.BaseDirectory + "Resources/" + path + (prefab ? ".prefab" : ".png"))) return null;
			if(!prefab) return new Texture { name = Path.GetFileName(path) };
			GameObject loaded = new GameObject(Path.GetFileName(path));
			GameObject.scene.Remove(loaded); // a prefab is not in the scene
			return loaded;
		}
	}

	public static class Screen { public static int width, height; }

	/// <summary>
	/// A fixed frame time; in Unity it changes from frame to frame.
	/// </summary>
	public static class Time { public const float deltaTime = 0.025f; }

	public static class Random {
		static System.Random generator = new System.Random();
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Application {
		public static string srcValue, absoluteURL;
		public static bool isEditor;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public AudioClip clip;
		public void Play() => PlayClipAtPoint(clip, transform.position);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("audio: " + clip.name); }
	}

	public class Texture : Object { }

	public class Texture2D(int width, int height) : Texture {
		// Nothing is rendered, so what it reads is blank.
		public void ReadPixels(Rect source, int destX, int destY) { }
		public byte[] EncodeToPNG() {
			MemoryStream png = new MemoryStream();
			new StbImageWriteSharp.ImageWriter().WritePng(new byte[width * height * 3], width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, png);
			return png.ToArray();
		}
	}

	public class WaitForEndOfFrame { }

	public class WWW {
		public string error;
		public WWW(string url, byte[] postData) {
			try {
				// Sends the request and waits for it here; Unity's WWW runs it in the background
				// until it is yielded.
				new HttpClient().PostAsync(url, new ByteArrayContent(postData)).Result.EnsureSuccessStatusCode();
			} catch(Exception e) {
				error = e.GetBaseException().Message;
			}
		}
		public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
		public static string UnEscapeURL(string s) => System.Net.WebUtility.UrlDecode(s);
	}
}
