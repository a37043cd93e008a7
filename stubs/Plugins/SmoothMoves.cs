// Stand-in for SmoothMoves bone animation: clips by name with a length and user-trigger tags at times, described by the host or a test as the art would; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SmoothMoves
{
	/// <summary>
	/// What a user trigger of a clip tells the registered delegate.
	/// </summary>
	public class UserTriggerEvent
	{
		public string tag;
		public string animationName;
		public float normalizedTime;
	}

	public delegate void UserTriggerDelegate(UserTriggerEvent triggerEvent);

	/// <summary>
	/// A clip as the art describes it: its length in seconds, wrap mode and user triggers (time, tag).
	/// </summary>
	[Serializable]
	public class ClipSM
	{
		public string name;
		public float length;
		public WrapMode wrapMode;
		public (float time, string tag)[] triggers;
	}

	/// <summary>
	/// The playing state of one clip of one animation.
	/// </summary>
	public class AnimationStateSM
	{
		public string name;
		public float speed = 1f;
		public float time;
		internal ClipSM clip;
		public float length { get { return clip.length; } }
	}

	/// <summary>
	/// Plays the described clips one at a time, as the legacy Animation does: Play and CrossFade start
	/// a clip (one already playing goes on), PlayQueued waits until the playing one ends (a looped one
	/// never ends). Each trigger reaches the delegates when the clip's time (Time.deltaTime x speed)
	/// passes it; a looped clip repeats them. A clip no one described is blank: length 0, ends at once.
	/// </summary>
	public class BoneAnimation : MonoBehaviour, IEnumerable
	{
		public bool playAutomatically = true;
		public List<ClipSM> clips = new List<ClipSM>();
		/// <summary>
		/// Kept swaps and hidden bones; nothing is drawn with them.
		/// </summary>
		[NonSerialized] public List<string> hiddenBones = new List<string>();
		[NonSerialized] public Dictionary<string, string> boneTextures = new Dictionary<string, string>();
		[NonSerialized] public Dictionary<Material, Material> swappedMaterials = new Dictionary<Material, Material>();

		Dictionary<string, AnimationStateSM> mStates = new Dictionary<string, AnimationStateSM>();
		List<string> mQueue = new List<string>();
		AnimationStateSM mCurrent;
		float mFired;
		UserTriggerDelegate mTriggers;

		/// <summary>
		/// Describes (or replaces) a clip, as the art would.
		/// </summary>
		public void AddClip(string name, float length, WrapMode wrapMode, params (float time, string tag)[] triggers)
		{
			clips.RemoveAll(c => c.name == name);
			clips.Add(new ClipSM { name = name, length = length, wrapMode = wrapMode, triggers = triggers });
			mStates.Remove(name);
		}

		AnimationStateSM State(string name)
		{
			AnimationStateSM s;
			if (!mStates.TryGetValue(name, out s))
			{
				ClipSM c = clips.Find(x => x.name == name) ?? new ClipSM { name = name, triggers = new (float, string)[0] };
				mStates[name] = s = new AnimationStateSM { name = name, clip = c };
			}
			return s;
		}

		public IEnumerator GetEnumerator()
		{
			foreach (ClipSM c in clips) State(c.name);
			return new List<AnimationStateSM>(mStates.Values).GetEnumerator();
		}

		/// <summary>
		/// Plays the first clip unless the game has already started one.
		/// </summary>
		void Start() { if (playAutomatically && mCurrent == null) Play(); }

		public void RegisterUserTriggerDelegate(UserTriggerDelegate d) { mTriggers += d; }

		/// <summary>
		/// Plays the first described clip.
		/// </summary>
		public void Play() { if (clips.Count > 0) Play(clips[0].name); }
		public void Play(string name) { mQueue.Clear(); Begin(name); }
		public void CrossFade(string name) { Play(name); }
		public void PlayQueued(string name) { PlayQueued(name, QueueMode.CompleteOthers); }
		public void PlayQueued(string name, QueueMode mode)
		{
			if (mode == QueueMode.PlayNow || mCurrent == null) Begin(name);
			else mQueue.Add(name);
		}
		public void CrossFadeQueued(string name) { PlayQueued(name); }

		public void Stop()
		{
			mQueue.Clear();
			if (mCurrent != null) mCurrent.time = 0f;
			mCurrent = null;
		}

		public bool isPlaying { get { return mCurrent != null; } }
		public bool IsPlaying(string name) { return mCurrent != null && mCurrent.name == name; }

		void Begin(string name)
		{
			AnimationStateSM s = State(name);
			if (mCurrent == s) return;
			mCurrent = s;
			s.time = 0f;
			mFired = -1f;
			if (s.length <= 0f) Advance(0f);
		}

		void Update() { if (mCurrent != null) Advance(Time.deltaTime); }

		void Advance(float delta)
		{
			AnimationStateSM s = mCurrent;
			ClipSM c = s.clip;
			s.time += delta * s.speed;
			while (true)
			{
				float end = Mathf.Min(s.time, c.length);
				foreach (var t in c.triggers)
				{
					if (t.time <= mFired || t.time > end) continue;
					if (mTriggers != null) mTriggers(new UserTriggerEvent { tag = t.tag, animationName = c.name, normalizedTime = c.length > 0f ? t.time / c.length : 1f });
					if (mCurrent != s) return;
				}
				mFired = end;
				if (s.time < c.length) return;
				if (c.wrapMode == WrapMode.Loop && c.length > 0f) { s.time -= c.length; mFired = -1f; continue; }
				if (c.wrapMode == WrapMode.ClampForever) { s.time = c.length; return; }
				s.time = 0f;
				mCurrent = null;
				if (mQueue.Count > 0) { string next = mQueue[0]; mQueue.RemoveAt(0); Begin(next); }
				return;
			}
		}

		public void HideBone(string boneName, bool hide)
		{
			hiddenBones.Remove(boneName);
			if (hide) hiddenBones.Add(boneName);
		}

		/// <summary>
		/// Keeps the bone's new texture as "atlas/texture".
		/// </summary>
		public void SwapBoneTexture(string boneName, string originalAtlasName, string originalTextureName, string newAtlasName, string newTextureName)
		{
			boneTextures[boneName] = newAtlasName + "/" + newTextureName;
		}

		public void SwapMaterial(Material originalMaterial, Material newMaterial) { swappedMaterials[originalMaterial] = newMaterial; }
		public void RestoreOriginalMaterials() { swappedMaterials.Clear(); }

		/// <summary>
		/// Redraws the given clip and frame with the swaps; nothing is drawn here.
		/// </summary>
		public void ForceAnimationEvent(int clipIndex, int frame) { }
	}
}
