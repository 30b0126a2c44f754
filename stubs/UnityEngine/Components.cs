// Stand-in for Unity's built-in components and assets that the scripts touch: colliders, the
// navigation agent, legacy Animation, audio and textures. They hold state; nothing is simulated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class CapsuleCollider : Behaviour
	{
	}

	public class NavMeshAgent : Behaviour
	{
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get { return states.ContainsKey(name) ? states[name] : null; }
		}

		public void AddClip (AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState();
		}

		public void CrossFade (string animation)
		{
			playing = animation;
		}

		public bool IsPlaying (string name)
		{
			return playing == name;
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		// Stand-in only: how many clips PlayOneShot was given.
		public int oneShots;

		public void PlayOneShot (AudioClip clip)
		{
			oneShots++;
		}
	}

	public class Texture2D : Object
	{
	}
}
