// Stand-in for the rest of the Unity engine that the game's scripts call: time, logging, the
// application, input (set by the host), physics, the camera, renderers, resources, audio, the
// device and WWW (a real HTTP GET). Only the members the scripts call; nothing is drawn or heard.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum LogType
	{
		Error,
		Warning,
		Log
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Write(message, LogType.Log);
		}

		public static void LogWarning(object message)
		{
			Write(message, LogType.Warning);
		}

		public static void LogError(object message)
		{
			Write(message, LogType.Error);
		}

		private static void Write(object message, LogType type)
		{
			Console.WriteLine((type == LogType.Log ? "" : type + ": ") + message);
			Application.logMessageReceived?.Invoke(message.ToString(), Environment.StackTrace, type);
		}
	}

	public static class Application
	{
		public static bool isEditor;
		public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "SaveData");
		public static Action<string, string, LogType> logMessageReceived;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get { return Environment.MachineName; }
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// The host sets the touches, the mouse (button 0) and the acceleration for each frame.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static bool mouseButtonDown;
		public static bool mouseButton;
		public static bool mouseButtonUp;

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseButtonDown;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseButton;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseButtonUp;
		}
	}

	public enum TouchScreenKeyboardType
	{
		Default
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class BoxCollider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;
	}

	/// <summary>
	/// Physics is not simulated: the host sends OnCollisionEnter with one of these.
	/// </summary>
	public class Collision
	{
		public GameObject gameObject { get; }

		public Collision(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}
	}

	public class Camera : Component
	{
		public float orthographicSize = 5f;

		/// <summary>
		/// The first live camera on an object tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera camera = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && camera != null)
					{
						return camera;
					}
				}
				return null;
			}
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		public Shader shader;
	}

	public class MeshRenderer : Component
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; }

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Reads Resources/&lt;path&gt;.txt beside the program as a TextAsset; null where there is
		/// none.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
		}
	}

	/// <summary>
	/// A real HTTP GET; a coroutine that yields it resumes once it is done.
	/// </summary>
	public class WWW
	{
		private static readonly HttpClient client = new HttpClient();
		private readonly Task<string> request;

		public WWW(string url)
		{
			request = Task.Run(() => client.GetStringAsync(url));
		}

		public bool isDone
		{
			get { return request.IsCompleted; }
		}

		public string text
		{
			get { return request.IsCompletedSuccessfully ? request.Result : string.Empty; }
		}

		public string error
		{
			get { return request.IsFaulted ? request.Exception.InnerException.Message : null; }
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}
}
