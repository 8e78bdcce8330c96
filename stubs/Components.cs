/*
 * Engine stand-in: the built-in components and assets the game's scripts use (colliders, rigidbody, renderers,
 * audio, animation, particles, camera, GUI text and the UI's Text and Slider). Nothing is drawn or heard: each
 * keeps its state (what is playing, paused or shown) for the host, the example and the tests to read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class GUISkin : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; offsets.TryGetValue(propertyName, out v); return v; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// The world box: corner-to-centre extents of the rotated, scaled box, along the world axes.
		internal virtual void Box(out Vector3 center, out Vector3 extents)
		{
			center = transform.position;
			extents = Vector3.zero;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void Box(out Vector3 worldCenter, out Vector3 extents)
		{
			worldCenter = transform.TransformPoint(center);
			Vector3 e = Vector3.Scale(transform.lossyScale, size) / 2;
			Quaternion r = transform.rotation;
			Vector3 ax = r * Vector3.right, ay = r * Vector3.up, az = r * Vector3.forward;
			extents = new Vector3(
				Mathf.Abs(ax.x * e.x) + Mathf.Abs(ay.x * e.y) + Mathf.Abs(az.x * e.z),
				Mathf.Abs(ax.y * e.x) + Mathf.Abs(ay.y * e.y) + Mathf.Abs(az.y * e.z),
				Mathf.Abs(ax.z * e.x) + Mathf.Abs(ay.z * e.y) + Mathf.Abs(az.z * e.z));
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1;

		public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime / mass; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override void Cloned() { material = new Material(); }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void Play() { isPlaying = true; played.Add(clip); }
		public void PlayOneShot(AudioClip c) { played.Add(c); }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public bool enabled;
		internal float time, length;
		// What the clip's keyframes do to the animated object at a time in the clip; null for a blank clip.
		internal Action<GameObject, float> effect;
	}

	public class Animation : Behaviour, IEnumerable
	{
		public List<AnimationState> states = new List<AnimationState>();
		public string clip;
		public readonly List<string> played = new List<string>();

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }

		public void AddClip(string name) { AddClip(name, 0, null); }

		// A clip with keyframes: the host's scene gives its length and what it does to the animated object.
		public void AddClip(string name, float length, Action<GameObject, float> effect)
		{
			states.Add(new AnimationState { name = name, length = length, effect = effect });
			if (clip == null)
				clip = name;
		}

		public bool Play() { return Play(clip); }

		public bool Play(string name)
		{
			played.Add(name);
			foreach (AnimationState s in states)
			{
				s.enabled = s.name == name;
				if (s.enabled)
					s.time = 0;
			}
			return this[name] != null;
		}

		// The frame loop plays each enabled clip that has keyframes at its speed, up to its length.
		internal void Sample(float deltaTime)
		{
			foreach (AnimationState s in states.Where(s => s.enabled && s.effect != null).ToList())
			{
				s.time = Math.Min(s.time + deltaTime * s.speed, s.length);
				s.effect(gameObject, s.time);
				if (s.time >= s.length)
					s.enabled = false;
			}
		}

		public void Stop()
		{
			foreach (AnimationState s in states)
				s.enabled = false;
		}

		internal override void Cloned()
		{
			states = states.Select(s => new AnimationState { name = s.name, speed = s.speed, length = s.length, effect = s.effect }).ToList();
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		public string playing;

		public void Play(string stateName) { playing = stateName; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public bool isPaused;

		public void Play() { isPlaying = true; isPaused = false; }
		public void Pause() { isPaused = true; isPlaying = false; }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Slider : Behaviour
	{
		public float maxValue = 1;
		public float value;
	}
}
