/*
 * Stand-in for UnityEngine's built-in components and assets: Camera, Collider, AudioSource, Light,
 * Renderer, ParticleSystem and its renderer and animator, Animator, and the plain assets Texture,
 * Sprite, AudioClip, Material and Mesh.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];
		/// <summary>A copy both ways, as in Unity.</summary>
		public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = (Vector3[])value.Clone(); } }
	}

	public class Camera : Behaviour
	{
		const float ScreenWidth = 800f, ScreenHeight = 480f;
		public float fieldOfView = 60f;

		/// <summary>The first active camera of the scene.</summary>
		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
		public static Camera mainCamera { get { return main; } }
		/// <summary>The camera rendering now: set during OnWillRenderObject.</summary>
		public static Camera current { get; internal set; }

		/// <summary>A plain perspective projection of an 800x480 screen.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 local = new Vector3((2f * position.x / ScreenWidth - 1f) * tan * ScreenWidth / ScreenHeight, (2f * position.y / ScreenHeight - 1f) * tan, 1f);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	/// <summary>A box: the unit cube that its transform spans.</summary>
	public class Collider : Behaviour
	{
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Quaternion inverse = Quaternion.Inverse(transform.rotation);
			Vector3 s = transform.localScale;
			Vector3 o = inverse * (ray.origin - transform.position), d = inverse * ray.direction;
			float[] origin = { o.x / s.x, o.y / s.y, o.z / s.z }, dir = { d.x / s.x, d.y / s.y, d.z / s.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dir[i]) < 1e-9f)
				{
					if (Math.Abs(origin[i]) > 0.5f) return false;
					continue;
				}
				float t1 = (-0.5f - origin[i]) / dir[i], t2 = (0.5f - origin[i]) / dir[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > near) { near = t1; axis = i; }
				far = Math.Min(far, t2);
			}
			if (axis < 0 || near > far || near < 0 || near > maxDistance) return false;
			Vector3 normal = Vector3.zero;
			if (axis == 0) normal.x = -Math.Sign(dir[0]);
			else if (axis == 1) normal.y = -Math.Sign(dir[1]);
			else normal.z = -Math.Sign(dir[2]);
			Vector3 local = new Vector3(origin[0] + dir[0] * near, origin[1] + dir[1] * near, origin[2] + dir[2] * near);
			hitInfo.point = transform.TransformPoint(local);
			hitInfo.normal = transform.rotation * normal;
			return true;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		/// <summary>Prints the clip played.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("sound " + (clip == null ? "none" : clip.name) + " at " + position);
		}
	}

	public class Light : Behaviour { }

	public class Renderer : Component
	{
		Material m_Material;
		Renderer m_MaterialOwner;

		/// <summary>This renderer's own material: a copy is made on first use, as in Unity.</summary>
		public Material material
		{
			get
			{
				if (m_MaterialOwner != this)
				{
					m_Material = new Material { mainTexture = m_Material == null ? null : m_Material.mainTexture };
					m_MaterialOwner = this;
				}
				return m_Material;
			}
		}
	}

	public class ParticleSystemRenderer : Renderer
	{
		public Mesh mesh;
	}

	/// <summary>Alive for its duration after it starts, children included.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1f;
		float m_StartTime;

		void OnEnable() { m_StartTime = Time.time; }

		public bool IsAlive(bool withChildren)
		{
			if (Time.time - m_StartTime < duration) return true;
			return withChildren && gameObject.GetComponentsInChildren<ParticleSystem>().Any(p => p != this && p.IsAlive(false));
		}
	}

	public class ParticleAnimator : Component
	{
		public Vector3 force;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1f;

		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetFloat(string name, float value, float dampTime, float deltaTime) { parameters[name] = value; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
	}
}
