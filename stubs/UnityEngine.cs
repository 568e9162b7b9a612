// Stand-in for the Unity engine and Unity Ads.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine {
	public class Object {
		public string name;
		bool destroyed;

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		/// <summary>
		/// Rotation is ignored here, while Unity applies it to the copy.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject(original.name + "(Clone)") { transform = { position = position } };
			foreach (var c in original.components)
				((Component)c.MemberwiseClone()).gameObject = copy;
			return copy;
		}

		public static void Destroy(Object obj, float t) => After(t, () => obj.destroyed = true);

		internal static void After(float seconds, Action action) => new Thread(() => { Thread.Sleep((int)(seconds * 1000)); action(); }).Start();
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new();
		public string tag;
		public Transform transform = new();
		internal List<Component> components = new();

		public GameObject(string name) { this.name = name; scene.Add(this); }

		public T AddComponent<T>() where T : Component, new() => new T { gameObject = this };

		public T GetComponent<T>() => (T)(object)components.Find(c => c is T);

		/// <summary>
		/// A name no component has is skipped silently, while Unity by default logs an error.
		/// </summary>
		public void SendMessage(string methodName, params object[] value) {
			foreach (var c in components)
				c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; set { field = value; value.components.Add(this); } }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	/// <summary>
	/// The delayed call runs on a new thread here, not on Unity's main thread.
	/// </summary>
	public class MonoBehaviour : Component { public void Invoke(string methodName, float time) => After(time, () => gameObject.SendMessage(methodName)); }
	public class Transform { public Vector3 position, eulerAngles, up = new(0, 1, 0); }

	/// <summary>
	/// Only records the index, while Unity also loads the scene.
	/// </summary>
	public static class Application { public static int loadedLevel; public static void LoadLevel(int index) => loadedLevel = index; }

	public class Collider : Component { }
	public class MeshCollider : Collider { public Mesh sharedMesh; }
	public class WheelCollider : Collider { public float radius, sprungMass, rpm; }
	public class MeshFilter : Component { public Mesh mesh; }

	public class Mesh {
		public int[] triangles;
		public Vector3[] vertices { get => field[..]; set => field = value[..]; }
		public void RecalculateBounds() { }
		public void RecalculateNormals() { }
	}

	public class ParticleSystem : Component {
		public bool isPlaying; public int particleCount; public float duration;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Emit(int count) => particleCount += count;
	}

	public class AudioClip : Object { }

	public class AudioSource {
		/// <summary>
		/// Writes a console line instead of playing the clip as Unity does.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Console.WriteLine($"{clip.name} at {position} volume {volume}");
	}

	public struct RaycastHit { public Collider collider; public Vector3 point, normal; public int triangleIndex; }
	public struct LayerMask { }

	public static class Physics {
		/// <summary>
		/// layerMask is ignored and only MeshCollider meshes are tested, unlike Unity.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, LayerMask layerMask) {
			hitInfo = default;
			foreach (var g in GameObject.scene) {
				var c = g.GetComponent<MeshCollider>();
				if (!g || c?.sharedMesh == null)
					continue;
				var (v, t) = (c.sharedMesh.vertices, c.sharedMesh.triangles);
				for (int i = 0; i < t.Length; i += 3) {
					Vector3 a = v[t[i]], e1 = v[t[i + 1]] - a, e2 = v[t[i + 2]] - a, p = Vector3.Cross(direction, e2), s = origin - a, q = Vector3.Cross(s, e1);
					float det = Vector3.Dot(e1, p), u = Vector3.Dot(s, p) / det, w = Vector3.Dot(direction, q) / det, d = Vector3.Dot(e2, q) / det;
					if (!(u >= 0 && w >= 0 && u + w <= 1 && d >= 0 && d <= maxDistance))
						continue;
					var n = Vector3.Cross(e1, e2);
					hitInfo = new RaycastHit { collider = c, point = origin + direction * d, normal = n * (1 / MathF.Sqrt(n.sqrMagnitude)), triangleIndex = i / 3 };
					maxDistance = d;
				}
			}
			return hitInfo.collider;
		}
	}

	public record struct Vector3(float x, float y, float z) {
		public float sqrMagnitude => Dot(this, this);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => a * -1;
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	/// <summary>
	/// Returns default instead of the rotation Unity builds from the angles.
	/// </summary>
	public struct Quaternion { public static Quaternion Euler(float x, float y, float z) => default; }
	public static class Mathf { public static float Abs(float f) => Math.Abs(f); public static float Min(float a, float b) => Math.Min(a, b); }
	public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
	public struct Color { public static Color red; }
	public static class Debug { public static void DrawRay(Vector3 start, Vector3 dir, Color color) { } }
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool ready;
		public static bool isShowing;
		public static void Initialize(string gameId) => Object.After(0.5f, () => ready = true);
		public static bool IsReady() => ready;
		public static void Show() => isShowing = true;
	}
}
