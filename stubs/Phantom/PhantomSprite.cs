// Stand-in for the renderer: a sprite; it keeps its position, fade, text and animation state, runs its queued actions when their time comes, and draws nothing.
namespace RENNOTIA.Foundation
{
	using System;
	using System.Collections.Generic;

	public class PhantomSprite
	{
		class QueuedAction
		{
			public float  fStart;
			public float  fEnd;
			public Action action;
		}

		List<QueuedAction> m_actions = new List<QueuedAction>();
		PhantomPoint m_midPosition;
		float  m_fadeLevel = 1f;
		float  m_scale = 1f;
		bool   m_visible = true;
		bool   m_flipped;
		string m_text = "";
		AnimatingTileMap         m_animation;
		PhantomTileMap           m_tileMap;
		NewPhantomParticleSystem m_particles;

		public PhantomSprite()
		{
		}

		public PhantomSprite(PhantomTexture texture)
		{
		}

		public PhantomSprite(AnimatingTileMap animation, NewPhantomParticleSystem particles, PhantomTexture texture, PhantomFont font, PhantomPoint midPosition, float fadeLevel)
		{
			m_animation   = animation;
			m_particles   = particles;
			m_midPosition = midPosition;
			m_fadeLevel   = fadeLevel;
		}

		public void CreateFromAnimatingTileMap(AnimatingTileMap animation)
		{
			m_animation = animation;
		}

		public void CreateFromParticleSystem(NewPhantomParticleSystem particles)
		{
			m_particles = particles;
		}

		public void CreateFromParticleSystem(ParticleSystem particles)
		{
			m_particles = (NewPhantomParticleSystem)particles;
		}

		public void SetRotation(float fDegrees)
		{
		}

		public void CreateFromPhantomTexture(PhantomTexture texture)
		{
		}

		/// <summary>
		/// A sprite showing the tiles of the map, one at a time.
		/// </summary>
		public void CreateFromTileMap(PhantomTileMap tileMap)
		{
			m_tileMap = tileMap;
		}

		public int GetNumberOfTiles()
		{
			return m_tileMap != null ? m_tileMap.GetNumFrames() : 0;
		}

		/// <summary>
		/// Plays the tiles from first to last at the rate, starting at the given time (blank, it
		/// lasts no time).
		/// </summary>
		public void QueueTileMapAnimation(float fTime, int iFirstTile, int iLastTile, float fFps)
		{
			Queue(fTime, 0f, null);
		}

		public void SetXScale(float fScale)
		{
		}

		/// <summary>
		/// The size (screen units) the sprite is drawn at.
		/// </summary>
		public void SetDesiredDimensions(float fWidth, float fHeight)
		{
		}

		public void SetYScale(float fScale)
		{
		}

		public void CreateFromText(string text, PhantomFont font)
		{
			m_text = text;
		}

		/// <summary>
		/// A movie clip: blank, like the rest of the art.
		/// </summary>
		public void CreateFromMovieClip(string fileName, int loops, float fps, int width, int height)
		{
		}

		/// <summary>
		/// Drops the sprite's art.
		/// </summary>
		public void nullPointers()
		{
			m_animation = null;
			m_particles = null;
		}

		public AnimatingTileMap GetAnimatingTileMap()
		{
			return m_animation;
		}

		public void SetCurrentTile(int iTile)
		{
		}

		public void SetScale(float fScale)
		{
			m_scale = fScale;
		}

		public float GetScale()
		{
			return m_scale;
		}

		public void SetColor(PhantomColor color)
		{
		}

		public bool GetVisible()
		{
			return m_visible && m_fadeLevel > 0f;
		}

		public void SetVisible(bool visible)
		{
			m_visible = visible;
		}

		public void QueueVisible(float fTime, bool visible)
		{
			Queue(fTime, 0f, () => m_visible = visible);
		}

		public void SetPhantomTexture(PhantomTexture texture)
		{
		}

		/// <summary>
		/// Moves from one point to the other over the duration, starting at the given time.
		/// </summary>
		public void QueueMove(float fTime, PhantomPoint from, PhantomPoint to, float fDuration)
		{
			Queue(fTime, fDuration, () => m_midPosition = to);
		}

		/// <summary>
		/// Scales from one size to the other over the duration (the stand-in draws no size).
		/// </summary>
		public void QueueScale(float fTime, float fFrom, float fTo, float fDuration)
		{
			Queue(fTime, fDuration, null);
		}

		public void SetMidPosition(PhantomPoint midPosition)
		{
			m_midPosition = midPosition;
		}

		public void SetMidPosition(float x, float y)
		{
			m_midPosition = new PhantomPoint(x, y);
		}

		public void SetMidPositionXY(float x, float y)
		{
			SetMidPosition(x, y);
		}

		public void SetRenderTransform(RenderTransform transform)
		{
		}

		public PhantomPoint GetMidPosition()
		{
			return m_midPosition;
		}

		public void SetFadeLevel(float fadeLevel)
		{
			m_fadeLevel = fadeLevel;
		}

		public float GetFadeLevel()
		{
			return m_fadeLevel;
		}

		public void SetText(string text)
		{
			m_text = text;
		}

		public string GetText()
		{
			return m_text;
		}

		public void SetDrawWithinWidth(float width)
		{
		}

		public AnimatingAEComposition GetAEComp()
		{
			return m_animation as AnimatingAEComposition;
		}

		public NewPhantomParticleSystem GetNewPhantomParticleSystem()
		{
			return m_particles ?? (m_particles = new NewPhantomParticleSystem(""));
		}

		public void StartAnimation()
		{
		}

		public void StopAnimation()
		{
		}

		public bool IsAnimationPlaybackFlipped()
		{
			return m_flipped;
		}

		public void FlipAnimationPlayback()
		{
			m_flipped = !m_flipped;
		}

		public void QueueStartAnimation(float fTime)
		{
			Queue(fTime, 0f, StartAnimation);
		}

		public void QueueStopAnimation(float fTime)
		{
			Queue(fTime, 0f, StopAnimation);
		}

		/// <summary>
		/// Fades to the target over the duration, starting at the given time.
		/// </summary>
		public void QueueFade(float fTime, float fTarget, float fDuration)
		{
			Queue(fTime, fDuration, () => m_fadeLevel = fTarget);
		}

		public void QueueFade(float fTime, float fFrom, float fTo, float fDuration)
		{
			Queue(fTime, fDuration, () => m_fadeLevel = fTo);
		}

		public void QueueFadeFromCurrent(float fTime, float fTarget, float fDuration)
		{
			QueueFade(fTime, fTarget, fDuration);
		}

		public void QueuePlaySound(float fTime, PhantomSample pSample)
		{
			QueuePlaySound(fTime, pSample, false);
		}

		public void QueuePlaySound(float fTime, PhantomSample pSample, bool bLoop)
		{
			Queue(fTime, 0f, () => { if (pSample != null) { pSample.Play(); } });
		}

		public void QueueFadeInSound(float fTime, float fDuration, PhantomSample pSample, bool bLoop, int iVolume)
		{
			QueuePlaySound(fTime, pSample, bLoop);
		}

		public void QueueStopSound(float fTime, PhantomSample pSample)
		{
			Queue(fTime, 0f, () => { if (pSample != null) { pSample.Stop(); } });
		}

		public void QueueFadeOutSound(float fTime, float fDuration, PhantomSample pSample)
		{
			QueueFadeOutSound(fTime, fDuration, pSample, true);
		}

		public void QueueFadeOutSound(float fTime, float fDuration, PhantomSample pSample, bool bStop)
		{
			Queue(fTime, fDuration, () => { if (pSample != null && bStop) { pSample.Stop(); } });
		}

		public void KillParticles()
		{
			GetNewPhantomParticleSystem().KillAll();
		}

		public void QueueKillParticles(float fTime)
		{
			Queue(fTime, 0f, () => GetNewPhantomParticleSystem().KillAll());
		}

		/// <summary>
		/// An action that does nothing but keeps the queue busy until its time is over.
		/// </summary>
		public void QueueDummyAction(float fTime, float fDuration)
		{
			Queue(fTime, fDuration, null);
		}

		public void ClearActionsQueue()
		{
			m_actions.Clear();
		}

		public bool ActionsComplete()
		{
			return m_actions.Count == 0;
		}

		/// <summary>
		/// Runs each queued action whose time has come, and drops it once its duration is over.
		/// </summary>
		public void Update()
		{
			float now = PhantomUtil.PhantomGetTimeMS();
			for (int i = 0; i < m_actions.Count; i++)
			{
				QueuedAction queued = m_actions[i];
				if (queued.fStart > now) { continue; }
				if (queued.action != null)
				{
					queued.action();
					queued.action = null;
				}
				if (queued.fEnd <= now)
				{
					m_actions.RemoveAt(i);
					i--;
				}
			}
		}

		public void Draw()
		{
		}

		void Queue(float fTime, float fDuration, Action action)
		{
			m_actions.Add(new QueuedAction { fStart = fTime, fEnd = fTime + fDuration, action = action });
		}
	}
}
