// A stand-in for the Unity engine, which does not run here.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine;

public class Object
{
	public string name;
	internal bool destroyed;
	internal virtual bool alive => !destroyed;

	// As in the engine, a destroyed object equals null.
	public static bool operator ==(Object a, Object b) => a is null || !a.alive ? b is null || !b.alive : ReferenceEquals(a, b);
	public static bool operator !=(Object a, Object b) => !(a == b);

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		// The copy gets only the original's name and tag, none of its components, unlike Unity,
		// which clones every component and adds "(Clone)" to the name.
		GameObject copy = new GameObject(original.name) { tag = ((GameObject)original).tag };
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy;
	}

	/// <summary>
	/// Destruction happens at once here, unlike Unity, which finishes it after the current frame's
	/// updates, and a destroyed component still counts as alive while its object lives, since alive
	/// reads only the object.
	/// </summary>
	public static void Destroy(Object obj)
	{
		obj.destroyed = true;
		GameObject.scene.Remove(obj as GameObject);
	}
}

public class GameObject : Object
{
	public static List<GameObject> scene = new();
	public string tag;
	public Transform transform;
	private List<Component> components = new();

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		scene.Add(this);
	}

	public Collider collider => (Collider)GetComponent(typeof(Collider));
	public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	/// <summary>
	/// A tag that is never defined gives an empty array or null here, unlike Unity, which throws.
	/// </summary>
	public static GameObject[] FindGameObjectsWithTag(string tag) => scene.FindAll(obj => obj.tag == tag).ToArray();
	public static GameObject FindGameObjectWithTag(string tag) => scene.Find(obj => obj.tag == tag);
	public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
}

public class Component : Object
{
	public GameObject gameObject;
	internal override bool alive => gameObject.alive;
	public Transform transform => gameObject.transform;
	public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
	public Animation animation => (Animation)GetComponent(typeof(Animation));
	public Component GetComponent(Type type) => gameObject.GetComponent(type);
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	private List<Transform> children = new();
	public Vector3 up => rotation * N.Vector3.UnitY;
	public Vector3 forward => rotation * N.Vector3.UnitZ;
	public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	public void SetParent(Transform parent) => parent.children.Add(this);
	public Transform Find(string name) => children.Find(child => child.gameObject.name == name);
}

public record struct Vector3(float x, float y, float z)
{
	internal N.Vector3 n => new N.Vector3(x, y, z);
	public static Vector3 zero => new Vector3(0, 0, 0);
	public float sqrMagnitude => n.LengthSquared();
	public static float Distance(Vector3 a, Vector3 b) => (a - b).n.Length();
	public static Vector3 operator +(Vector3 a, Vector3 b) => a.n + b.n;
	public static Vector3 operator -(Vector3 a, Vector3 b) => a.n - b.n;
	public static Vector3 operator *(Vector3 a, float d) => a.n * d;
	public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public record struct Quaternion(N.Quaternion q)
{
	public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));

	// Straight up or down, the world's up can't serve, so z does.
	public static Quaternion LookRotation(Vector3 forward)
	{
		N.Vector3 up = forward.x == 0 && forward.z == 0 ? new N.Vector3(0, 0, -forward.y) : N.Vector3.UnitY;
		return new Quaternion(N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -forward.n, up)));
	}

	public static Vector3 operator *(Quaternion rotation, Vector3 point) => N.Vector3.Transform(point.n, rotation.q);
}

public static class Time
{
	public static float deltaTime = 0.02f;
}

public enum KeyCode
{
	W
}

public static class Input
{
	public static HashSet<KeyCode> held = new();
	public static bool GetKey(KeyCode key) => held.Contains(key);
}

public static class Screen
{
	public static int width = 800, height = 600;
}

public static class Mathf
{
	public const float Infinity = float.PositiveInfinity;
}

// The scene holds what a script requires.
public class RequireComponent : Attribute
{
	public RequireComponent(Type type)
	{
	}
}

public class CharacterController : Component
{
	public void Move(Vector3 motion) => transform.position += motion;
}

public class NavMesh : Component
{
}

public record struct Bounds(Vector3 center, Vector3 size);

public class Collider : Component
{
	public Bounds bounds;
}

public class Collision
{
	public GameObject gameObject;
}

public record struct Plane(Vector3 normal, Vector3 point);

public class Camera : Component
{
	// 60 degrees of vertical view.
	internal const float tan = 0.57735f;
	public static Camera main => (Camera)GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent(typeof(Camera));

	public Vector3 WorldToScreenPoint(Vector3 position)
	{
		Vector3 local = N.Vector3.Transform((position - transform.position).n, N.Quaternion.Inverse(transform.rotation.q));
		float scale = Screen.height / 2f / (local.z * tan);
		return new Vector3(Screen.width / 2f + local.x * scale, Screen.height / 2f + local.y * scale, local.z);
	}
}

public static class GeometryUtility
{
	// The view's four sides, facing inward through the camera.
	public static Plane[] CalculateFrustumPlanes(Camera camera)
	{
		// Unity also returns near and far planes, six in all.
		float v = Camera.tan, h = v * Screen.width / Screen.height;
		Vector3[] sides = { new Vector3(1, 0, h), new Vector3(-1, 0, h), new Vector3(0, 1, v), new Vector3(0, -1, v) };
		return Array.ConvertAll(sides, side => new Plane(camera.transform.rotation * side, camera.transform.position));
	}

	// In view unless the box's most inward corner is behind a side.
	public static bool TestPlanesAABB(Plane[] planes, Bounds bounds) => Array.TrueForAll(planes, plane => N.Vector3.Dot(plane.normal.n, (bounds.center - plane.point).n) + N.Vector3.Dot(N.Vector3.Abs(plane.normal.n), bounds.size.n) / 2 >= 0);
}

public class AudioClip : Object
{
}

public class Texture : Object
{
}

// The output devices print.
public class AudioSource : Component
{
	public AudioClip clip;
	public void Play() => Console.WriteLine("AudioSource plays " + clip?.name);
}

public class Animation : Component
{
	private string stopped;

	// Only the first stop prints: stopping again changes nothing.
	public void Stop(string name)
	{
		if (stopped != name)
		{
			stopped = name;
			Console.WriteLine("Animation stops " + name);
		}
	}
}

public record struct Rect(float x, float y, float width, float height);

public static class GUI
{
	public static void DrawTexture(Rect position, Texture image) => Console.WriteLine($"GUI draws {image.name} at ({position.x:0.##}, {position.y:0.##}, {position.width:0.##}, {position.height:0.##})");
}

// A script of the engine's standard assets, which EnemyMovement looks up.
public class CharacterMotor : MonoBehaviour
{
}
