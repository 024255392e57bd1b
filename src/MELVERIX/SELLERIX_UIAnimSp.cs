using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using System;
using MELVERIX;
using System.Xml.Serialization;
using System.Linq;
using System.Security.Permissions;

namespace MELVERIX
{
	[ExportToLua]
	[RequireComponent(typeof(UISprite))]
	public class SELLERIX_UIAnimSp : MonoBehaviour
	{
		[HideInInspector][SerializeField] int mFPS = 10;
		[HideInInspector][SerializeField] string mPrefix = "";
		[HideInInspector][SerializeField] bool mLoop = true;

		UISprite mSprite;

		List<string> mSpriteNames = new List<string>();

		float mDelta = 0f;
		int mIndex = 0;

		bool _isPlaying = false;
		bool _isTimed   = false;

		float _lifeTime = 0f;

		/// <summary>
		/// How many frames there are in the animation.
		/// </summary>

		public int frames { get { return mSpriteNames.Count; } }

		/// <summary>
		/// Frames per second.
		/// </summary>

		public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }

		/// <summary>
		/// Sprite name prefix used to filter out sprite names.
		/// </summary>

		public string namePrefix
		{
			get
			{
				return mPrefix;
			}
			set
			{
				if (mPrefix != value)
				{
					mPrefix = value;
					RebuildSpriteList();
				}
			}
		}

		/// <summary>
		/// Whether the animation will automatically loop when finished.
		/// </summary>

		public bool loop { get { return mLoop; } set { mLoop = value; } }

		/// <summary>
		/// Whether the animation is still playing
		/// </summary>

		public bool isPlaying { get { return _isPlaying; } }

		void Awake()
		{
			// Keeps Update from running until Play enables the component.
			if (!_isPlaying) enabled = false;
		}

		void Update()
		{
			// mSprite is only fetched in RebuildSpriteList, which Play runs when it has not
			// run yet.
			if (mSprite != null && mSprite.isVisible && _isPlaying && mSpriteNames.Count > 1 && Application.isPlaying && mFPS > 0f)
			{
				// Unscaled time keeps the animation running while Time.timeScale is 0.
				mDelta += Time.unscaledDeltaTime;
				float rate = 1f / mFPS;

				if (rate < mDelta)
				{
					// At 10 fps the rate is 0.1 s. The leftover time is carried over so playback
					// does not drift. At most one frame advances per Update.
					mDelta = (rate > 0f) ? mDelta - rate : 0f;
					if (++mIndex >= mSpriteNames.Count)
					{
						mIndex = 0;
						// Without looping, the last frame stays shown and the component stays
						// enabled.
						_isPlaying = loop;
					}
					if (_isPlaying) mSprite.spriteName = mSpriteNames[mIndex];
				}
			}

			// Counts down even while the sprite is hidden.
			if (_isTimed)
			{
				_lifeTime -= Time.unscaledDeltaTime;
				if (_lifeTime < 0f)
				{
					Stop();
				}
			}
		}

		/// <summary>
		/// Rebuild the sprite list after changing the sprite name.
		/// </summary>
		private void RebuildSpriteList()
		{
			if (mSprite == null) mSprite = GetComponent<UISprite>();
			mSpriteNames.Clear();

			if (mSprite != null && mSprite.atlas != null)
			{
				List<UISpriteData> sprites = mSprite.atlas.spriteList;

				for (int i = 0, imax = sprites.Count; i < imax; ++i)
				{
					UISpriteData sp = sprites[i];

					if (string.IsNullOrEmpty(mPrefix) || sp.name.StartsWith(mPrefix))
					{
						mSpriteNames.Add(sp.name);
					}
				}
				// Names sort as strings, so "run10" comes before "run2".
				mSpriteNames.Sort();
			}

			ResetSP();
		}

		/// <summary>
		/// Reset the animation to its beginning.
		/// </summary>


		public void Play(float time, bool isLoop = false)
		{
			_isPlaying = true;
			mLoop = isLoop;
			_lifeTime = time;
			// A time of 0 or less means no time limit.
			_isTimed = time > 0f;
			if (mSprite == null) RebuildSpriteList();
			else ResetSP();
			enabled = true;
		}

		/// <summary>
		/// Reset SpriteAnimation
		/// </summary>
		private void ResetSP()
		{
			mIndex = 0;
			
			if (mSprite != null)
			{
				mSprite.spriteName = mSpriteNames.Count > 0 ? mSpriteNames[0] : "";
			}
		}

		/// <summary>
		/// Stops playback
		/// </summary>
		public void Stop()
		{
			_isPlaying = false;
			mLoop = false;
			_lifeTime = 0f;
			_isTimed = false;
			ResetSP();
			enabled = false;
		}
	}

	
}
