// A stand-in for the Unity engine, with only the members that the scripts, the example and the tests
// call. There is no renderer: the screen is blank. The console is the sound device.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
		public static void Destroy(Object obj) { GameObject.scene.Remove(obj as GameObject); }
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject>();
		public Transform transform = new Transform();
		public AudioSource audio;
		public GameObject gameObject { get { return this; } }
		public GameObject(string name) { this.name = name; scene.Add(this); }
		public static GameObject Find(string name) { return scene.Find(g => g.name == name); }
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			audio = component as AudioSource ?? audio;
			component.SendMessage("Awake");
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public void SendMessage(string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null) method.Invoke(this, null);
		}
	}

	public class MonoBehaviour : Component {
		public static void print(object message) { System.Console.WriteLine(message); }
		public void StartCoroutine(IEnumerator routine) { while(routine.MoveNext()) { } }
	}

	public class Transform {
		public Vector3 position;
		public Vector3 eulerAngles;
		public Quaternion rotation;
		public Transform parent;
		public void Rotate(Vector3 axis, float angle) {
			eulerAngles = new Vector3(eulerAngles.x + axis.x * angle, eulerAngles.y + axis.y * angle, eulerAngles.z + axis.z * angle);
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0), forward = new Vector3(0, 0, 1);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	// Only scaling: the scripts call TRS with no move and no turn.
	public struct Matrix4x4 {
		public float m00, m11;
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { m00 = s.x, m11 = s.y }; }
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
		public static bool Button(Rect position, Texture image) { return Hit(position, EventType.MouseUp); }
		public static bool Button(Rect position, string text, string style) { return Hit(position, EventType.MouseUp); }
		public static bool RepeatButton(Rect position, string text, string style) { return Hit(position, EventType.MouseDown); }
		static bool Hit(Rect r, EventType type) {
			float x = Event.current.mousePosition.x / matrix.m00, y = Event.current.mousePosition.y / matrix.m11;
			return Event.current.type == type && x >= r.x && y >= r.y && x < r.x + r.width && y < r.y + r.height;
		}
	}

	public static class Resources {
		public static Object Load(string path, System.Type systemTypeInstance) {
			bool prefab = systemTypeInstance == typeof(GameObject);
			if(!File.Exists(System.AppContext.BaseDirectory + "Resources/" + path + (prefab ? ".prefab" : ".png"))) return null;
			if(!prefab) return new Texture { name = Path.GetFileName(path) };
			GameObject loaded = new GameObject(Path.GetFileName(path));
			GameObject.scene.Remove(loaded); // a prefab is not in the scene
			return loaded;
		}
	}

	public static class Screen { public static int width, height; }

	public static class Time { public const float deltaTime = 0.02f; }

	public static class Random {
		static System.Random generator = new System.Random();
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Application {
		public static string srcValue, absoluteURL;
		public static bool isEditor;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public AudioClip clip;
		public void Play() { PlayClipAtPoint(clip, transform.position); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { System.Console.WriteLine("audio: " + clip.name); }
	}

	public class Texture : Object { }

	public class Texture2D : Texture {
		int width, height;
		byte[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new byte[width * height * 3]; }
		// Nothing is rendered, so what it reads is blank.
		public void ReadPixels(Rect source, int destX, int destY) { }
		public byte[] EncodeToPNG() {
			MemoryStream png = new MemoryStream();
			new StbImageWriteSharp.ImageWriter().WritePng(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, png);
			return png.ToArray();
		}
	}

	public class WaitForEndOfFrame { }

	public class WWW {
		static HttpClient client = new HttpClient();
		public string error;
		public WWW(string url, byte[] postData) {
			try {
				HttpResponseMessage response = client.PostAsync(url, new ByteArrayContent(postData)).Result;
				if(!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch(System.Exception e) {
				error = e.GetBaseException().Message;
			}
		}
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
		public static string UnEscapeURL(string s) { return System.Net.WebUtility.UrlDecode(s); }
	}
}
