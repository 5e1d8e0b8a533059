// Stand-in for the HOTween tween library (Holoville.HOTween): a small working replacement with only
// the members the scripts call. A tween moves one Transform property from its value at the call to
// the end value with the named ease, and is advanced every frame by a script on an object of its own.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween.Core
{
	public static class TweenDelegate
	{
		public delegate void TweenCallback ();
	}
}

namespace Holoville.HOTween
{
	public enum EaseType { Linear, EaseOutSine, EaseInQuint, EaseOutCubic, EaseOutExpo, EaseOutBounce, EaseInOutElastic }
	public enum LoopType { Restart, Yoyo }
	public enum UpdateType { Update, TimeScaleIndependentUpdate }
	public enum CallbackType { OnComplete }

	public class TweenParms
	{
		internal string property;
		internal Vector3 end;
		internal bool relative;
		internal EaseType ease;
		internal int loops = 1;
		internal LoopType loopType;
		internal UpdateType updateType;
		internal TweenDelegate.TweenCallback onComplete;

		public TweenParms Prop (string propName, object endVal) { return Prop (propName, endVal, false); }

		/// <summary>A rotation is given as Euler angles.</summary>
		public TweenParms Prop (string propName, object endVal, bool isRelative)
		{
			property = propName;
			// The end value is cast to Vector3, so a float or Color end value throws here, unlike
			// HOTween, which tweens those types too.
			end = (Vector3)endVal;
			relative = isRelative;
			return this;
		}

		public TweenParms Ease (EaseType easeType) { ease = easeType; return this; }

		/// <summary>
		/// A count of -1, which HOTween reads as endless looping, ends the tween here on its first
		/// frame: Advance gets legs = Math.Min(x, -1) = -1, which is already &gt;= loops.
		/// </summary>
		public TweenParms Loops (int count, LoopType type) { loops = count; loopType = type; return this; }

		public TweenParms OnComplete (TweenDelegate.TweenCallback callback) { onComplete += callback; return this; }

		/// <summary>TimeScaleIndependentUpdate advances by the unscaled frame length.</summary>
		public TweenParms UpdateType (UpdateType type) { updateType = type; return this; }
	}

	public class Tweener
	{
		readonly Transform target;
		readonly PropertyInfo property;
		readonly TweenParms parms;
		readonly float duration;
		readonly Vector3 from, to;
		float elapsed;
		internal TweenDelegate.TweenCallback onComplete;

		internal Tweener (Transform target, float duration, TweenParms parms)
		{
			this.target = target;
			this.duration = duration;
			this.parms = parms;
			property = typeof(Transform).GetProperty (parms.property);
			from = Get ();
			to = parms.relative ? from + parms.end : parms.end;
			onComplete = parms.onComplete;
		}

		public Tweener ApplyCallback (CallbackType type, TweenDelegate.TweenCallback callback)
		{
			onComplete += callback;
			return this;
		}

		internal bool dead { get { return target.gameObject.destroyed; } }

		Vector3 Get ()
		{
			object value = property.GetValue (target);
			return value is Quaternion ? ((Quaternion)value).eulerAngles : (Vector3)value;
		}

		void Set (Vector3 value)
		{
			property.SetValue (target, property.PropertyType == typeof(Quaternion) ? (object)Quaternion.Euler (value) : value);
		}

		/// <summary>Moves the tween on; true once its last loop is over. A Yoyo loop runs back.</summary>
		internal bool Advance ()
		{
			elapsed += parms.updateType == UpdateType.TimeScaleIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
			float legs = duration <= 0 ? parms.loops : Math.Min (elapsed / duration, parms.loops);
			int leg = Math.Min ((int)legs, parms.loops - 1);
			float t = legs - leg;
			if (parms.loopType == LoopType.Yoyo && leg % 2 == 1)
				t = 1 - t;
			Set (from + (to - from) * Eased (parms.ease, t));
			return legs >= parms.loops;
		}

		static float Eased (EaseType ease, float t)
		{
			switch (ease) {
			case EaseType.EaseOutSine:
				return (float)Math.Sin (t * Math.PI / 2);
			case EaseType.EaseInQuint:
				return t * t * t * t * t;
			case EaseType.EaseOutCubic:
				return 1 - (1 - t) * (1 - t) * (1 - t);
			case EaseType.EaseOutExpo:
				return t >= 1 ? 1 : 1 - (float)Math.Pow (2, -10 * t);
			case EaseType.EaseOutBounce:
				if (t < 1 / 2.75f)
					return 7.5625f * t * t;
				if (t < 2 / 2.75f)
					return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
				if (t < 2.5f / 2.75f)
					return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
				return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
			case EaseType.EaseInOutElastic:
				if (t <= 0 || t >= 1)
					return t <= 0 ? 0 : 1;
				double wave = Math.Sin ((20 * t - 11.125) * 2 * Math.PI / 4.5);
				return (float)(t < 0.5 ? -Math.Pow (2, 20 * t - 10) * wave / 2 : Math.Pow (2, -20 * t + 10) * wave / 2 + 1);
			default:
				return t;
			}
		}
	}

	public static class HOTween
	{
		/// <summary>
		/// The target is cast to Transform, so any other target throws here, unlike HOTween, which
		/// tweens properties of any object.
		/// </summary>
		public static Tweener To (object target, float duration, TweenParms parms)
		{
			Tweener tween = new Tweener ((Transform)target, duration, parms);
			TweenRunner.Current ().tweens.Add (tween);
			return tween;
		}
	}

	/// <summary>The script that advances the tweens each frame, on an object kept across levels.</summary>
	internal class TweenRunner : MonoBehaviour
	{
		static TweenRunner current;
		internal readonly List<Tweener> tweens = new List<Tweener> ();

		internal static TweenRunner Current ()
		{
			if (current == null || current.gameObject.destroyed) {
				GameObject holder = new GameObject ("HOTween");
				DontDestroyOnLoad (holder);
				current = holder.AddComponent<TweenRunner> ();
			}
			return current;
		}

		void Update ()
		{
			foreach (Tweener tween in tweens.ToArray ()) {
				if (tween.dead) {
					tweens.Remove (tween);
				} else if (tween.Advance ()) {
					tweens.Remove (tween);
					if (tween.onComplete != null)
						tween.onComplete ();
				}
			}
		}
	}
}
