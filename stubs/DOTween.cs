// A small working replacement for DOTween (DG.Tweening): jumps and shakes of a Transform on game
// time, each ending exactly where it should and with its object.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear }

	public class Tween
	{
		static readonly List<Tween> running = new List<Tween>();
		static readonly System.Random shake = new System.Random();

		readonly Transform target;
		readonly bool local;
		readonly float duration;
		readonly Func<float, Vector3> at;
		float clock;
		int loops = 1;
		Ease? ease;

		internal Tween(Transform target, bool local, float duration, Func<float, Vector3> at)
		{
			this.target = target;
			this.local = local;
			this.duration = duration;
			this.at = at;
			running.Add(this);
		}

		public Tween SetEase(Ease ease) { this.ease = ease; return this; }

		/// <summary>Plays it that many times.</summary>
		public Tween SetLoops(int loops) { this.loops = loops; return this; }

		internal float Eased(float t) { return ease == Ease.Linear ? t : 1 - (1 - t) * (1 - t); } // DOTween's default, OutQuad

		internal static void Tick()
		{
			foreach (Tween tween in running.ToArray())
			{
				if (tween.target.gameObject.destroyed) { running.Remove(tween); continue; }
				tween.clock += Time.deltaTime;
				bool done = tween.clock >= tween.duration * tween.loops;
				Vector3 value = tween.at(done ? 1 : tween.clock % tween.duration / tween.duration);
				if (tween.local) tween.target.localPosition = value; else tween.target.position = value;
				if (done) running.Remove(tween);
			}
		}

		internal static Tween Jump(Transform target, bool local, Vector3 end, float power, int jumps, float duration)
		{
			Vector3 start = local ? target.localPosition : target.position;
			Tween tween = null;
			tween = new Tween(target, local, duration, t =>
			{
				if (t >= 1) return end;
				float p = tween.Eased(t), arc = p * jumps % 1;
				return start + (end - start) * p + new Vector3(0, power * 4 * arc * (1 - arc), 0);
			});
			return tween;
		}

		internal static Tween Shake(Transform target, float duration, float strength)
		{
			Vector3 start = target.position;
			return new Tween(target, false, duration, t =>
			{
				float reach = strength * (1 - t);
				return t >= 1 ? start : start + new Vector3((float)(shake.NextDouble() * 2 - 1) * reach, (float)(shake.NextDouble() * 2 - 1) * reach, 0);
			});
		}
	}

	public static class ShortcutExtensions
	{
		/// <summary>To end in world space along numJumps arcs of height jumpPower.</summary>
		public static Tween DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			return Tween.Jump(target, false, endValue, jumpPower, numJumps, duration);
		}

		public static Tween DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			return Tween.Jump(target, true, endValue, jumpPower, numJumps, duration);
		}

		/// <summary>Moves randomly within strength and ends where it began.</summary>
		public static Tween DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping)
		{
			// This stub ignores vibrato, randomness and snapping; in DOTween they set how often
			// and how randomly the shake turns and whether values snap to integers.
			return Tween.Shake(target, duration, strength);
		}
	}
}
