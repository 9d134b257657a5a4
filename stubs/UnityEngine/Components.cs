// Stands in for the Unity engine, which is not on these machines: colliders and raycasts,
// renderers, cameras, animation, text and sound, with only what the game's scripts, the example
// and the tests call. Nothing is drawn and no sound is played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// An axis-aligned box of the given size around its transform's position.
	public class Collider : Behaviour
	{
		public Vector3 size = Vector3.one;

		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			if (!isActiveAndEnabled)
				return false;
			float near = 0, far = maxDistance;
			for (int axis = 0; axis < 3; axis++)
			{
				float low = transform.position[axis] - size[axis] / 2 - ray.origin[axis];
				float high = low + size[axis];
				if (ray.direction[axis] == 0)
				{
					if (low > 0 || high < 0)
						return false;
					continue;
				}
				float t1 = low / ray.direction[axis], t2 = high / ray.direction[axis];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far)
				return false;
			hit = new RaycastHit { collider = this, distance = near, point = ray.origin + ray.direction * near };
			return true;
		}
	}

	public static class Physics
	{
		// The nearest enabled collider of an active scene object.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			RaycastHit candidate;
			foreach (Component component in Host.sComponents)
				if (component is Collider && ((Collider)component).Raycast(ray, out candidate, maxDistance)
				    && (hit.collider == null || candidate.distance < hit.distance))
					hit = candidate;
			return hit.collider != null;
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class Material : Object
	{
		internal Renderer mOwner;
		public Shader shader;
		public Color color = new Color(1, 1, 1, 1);
		public Texture2D mainTexture;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;

		// As in Unity, a renderer takes its own copy of its material when it is first asked for it.
		public Material material
		{
			get
			{
				if (sharedMaterial != null && sharedMaterial.mOwner != this)
					sharedMaterial = new Material(sharedMaterial) { mOwner = this };
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main;
		public float orthographicSize = 5;

		// For an orthographic camera.
		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			float aspect = (float)Screen.width / Screen.height;
			return transform.position + new Vector3((point.x / Screen.width * 2 - 1) * orthographicSize * aspect,
			                                        (point.y / Screen.height * 2 - 1) * orthographicSize, point.z);
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> mStates;
		string mPlaying;

		public AnimationState this[string name]
		{
			get
			{
				if (mStates == null)
					mStates = new Dictionary<string, AnimationState>();
				if (!mStates.ContainsKey(name))
					mStates[name] = new AnimationState();
				return mStates[name];
			}
		}

		public void Play(string name)
		{
			mPlaying = name;
		}

		public bool IsPlaying(string name)
		{
			return mPlaying == name;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
	}

	// There is no sound device: a clip played prints its name.
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("(sound) " + clip.name);
		}
	}
}
