// Stand-in for the DOTween tween library (namespace DG.Tweening): a small tween engine with only the
// calls that the scene scripts make on a Transform. Tweens advance with the frames by Time.deltaTime,
// evenly, from the value at their start to the end value.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tween
	{
		internal static readonly List<Tween> all = new List<Tween>();
		internal readonly Transform target;
		readonly float duration;
		/// <summary>Sets the target to a point of the way, from 0 (the start) to 1 (the end).</summary>
		readonly Action<float> apply;
		float elapsed;
		int loops = 1, loopsDone;
		internal bool paused;
		bool killed;
		TweenCallback onComplete;

		internal Tween(Transform target, float duration, Action<float> apply)
		{
			this.target = target;
			this.duration = duration;
			this.apply = apply;
			all.Add(this);
		}

		/// <summary>How many times it runs, each from the start value again; -1 is forever.</summary>
		public Tween SetLoops(int loops) { this.loops = loops; return this; }
		/// <summary>Runs once, when the last loop ends.</summary>
		public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

		internal static void StepAll(float deltaTime)
		{
			foreach (Tween tween in all.ToArray())
				if (!tween.killed) tween.Step(deltaTime);
		}

		void Step(float deltaTime)
		{
			if (target.gameObject.destroyed) { Kill(false); return; }
			if (paused) return;
			elapsed += deltaTime;
			if (elapsed >= duration && (loops < 0 || loopsDone + 1 < loops)) { loopsDone++; elapsed -= duration; }
			if (elapsed < duration) apply(elapsed / duration);
			else Kill(true);
		}

		/// <summary>Drops the tween; when complete, it first goes to its end value and runs its callback.</summary>
		internal void Kill(bool complete)
		{
			killed = true;
			all.Remove(this);
			if (!complete) return;
			apply(1);
			onComplete?.Invoke();
		}
	}

	public static class ShortcutExtensions
	{
		public static Tween DOScale(this Transform transform, float endValue, float duration)
		{
			Vector3 from = transform.localScale, to = new Vector3(endValue, endValue, endValue);
			return new Tween(transform, duration, t => transform.localScale = Vector3.Lerp(from, to, t));
		}

		public static Tween DOMoveX(this Transform transform, float endValue, float duration)
		{
			float from = transform.position.x;
			return new Tween(transform, duration, t => transform.position = new Vector3(from + (endValue - from) * t, transform.position.y, transform.position.z));
		}

		public static Tween DOMoveY(this Transform transform, float endValue, float duration)
		{
			float from = transform.position.y;
			return new Tween(transform, duration, t => transform.position = new Vector3(transform.position.x, from + (endValue - from) * t, transform.position.z));
		}

		public static Tween DOLocalMove(this Transform transform, Vector3 endValue, float duration)
		{
			Vector3 from = transform.localPosition;
			return new Tween(transform, duration, t => transform.localPosition = Vector3.Lerp(from, endValue, t));
		}

		/// <summary>Each angle turns the short way round to its end value.</summary>
		public static Tween DORotate(this Transform transform, Vector3 endValue, float duration)
		{
			Vector3 from = transform.rotation.eulerAngles;
			Vector3 by = new Vector3(Turn(from.x, endValue.x), Turn(from.y, endValue.y), Turn(from.z, endValue.z));
			return new Tween(transform, duration, t => transform.rotation = Quaternion.Euler(from.x + by.x * t, from.y + by.y * t, from.z + by.z * t));
		}

		static float Turn(float from, float to)
		{
			float by = (to - from) % 360;
			return by > 180 ? by - 360 : by < -180 ? by + 360 : by;
		}

		/// <summary>Moves to the end value while the height rises and falls jumpPower above the straight path, numJumps times.</summary>
		public static Tween DOLocalJump(this Transform transform, Vector3 endValue, float jumpPower, int numJumps, float duration)
		{
			Vector3 from = transform.localPosition;
			return new Tween(transform, duration, t =>
			{
				float hop = t * numJumps % 1;
				Vector3 at = Vector3.Lerp(from, endValue, t);
				at.y += jumpPower * 4 * hop * (1 - hop);
				transform.localPosition = at;
			});
		}

		/// <summary>Drops the transform's tweens, without their callbacks unless complete.</summary>
		public static void DOKill(this Transform transform, bool complete = false)
		{
			foreach (Tween tween in Tween.all.ToArray())
				if (tween.target == transform) tween.Kill(complete);
		}

		public static void DOPause(this Transform transform)
		{
			foreach (Tween tween in Tween.all)
				if (tween.target == transform) tween.paused = true;
		}
	}
}
