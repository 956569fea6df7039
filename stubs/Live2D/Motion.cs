// Stand-in for the Live2D Cubism 2 motions (the Live2D SDK cannot be had here): a motion is a timed
// entry that sets its parameter curves while it runs. A motion file is the .mtn text ("$fps=30" and
// "PARAM_ID=v0,v1,..." lines); one with no frames lasts one second. An expression (.exp.json) sets its
// "params" ({"id","val"}) until another replaces it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace live2d
{
	public abstract class AMotion
	{
		/// <summary>The file it was loaded from, without its folder.</summary>
		public string name = "";

		public void setFadeIn(int msec) { }
		public void setFadeOut(int msec) { }
		/// <summary>The length in milliseconds; -1 runs until replaced.</summary>
		public abstract int getDurationMSec();
		public abstract void updateParam(ALive2DModel model, long elapsedMSec);
	}

	public class Live2DMotion : AMotion
	{
		float fps = 30f;
		readonly Dictionary<string, float[]> curves = new Dictionary<string, float[]>();

		public static Live2DMotion loadMotion(byte[] data)
		{
			var motion = new Live2DMotion();
			foreach (string raw in Encoding.UTF8.GetString(data).Split('\n'))
			{
				string line = raw.Trim();
				int eq = line.IndexOf('=');
				if (eq < 0 || line.StartsWith("#")) continue;
				string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1);
				if (key == "$fps") motion.fps = float.Parse(value, CultureInfo.InvariantCulture);
				else if (!key.StartsWith("$")) motion.curves[key] = value.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
			}
			return motion;
		}

		public override int getDurationMSec()
		{
			int frames = curves.Count == 0 ? 0 : curves.Values.Max(c => c.Length);
			return frames == 0 ? 1000 : (int)(frames * 1000f / fps);
		}

		public override void updateParam(ALive2DModel model, long elapsedMSec)
		{
			int frame = (int)(elapsedMSec * fps / 1000f);
			foreach (var c in curves) model.setParamFloat(c.Key, c.Value[Math.Min(frame, c.Value.Length - 1)]);
		}
	}

	/// <summary>Runs motions as timed entries; a new motion replaces the ones running.</summary>
	public class MotionQueueManager
	{
		class Entry { public AMotion motion; public long start, end; }
		readonly List<Entry> entries = new List<Entry>();
		/// <summary>Every motion started, by file name, for the screen and tests.</summary>
		public static readonly List<string> started = new List<string>();

		public int startMotion(AMotion motion, bool autoDelete)
		{
			if (motion == null) return -1;
			long now = UtSystem.getUserTimeMSec();
			int duration = motion.getDurationMSec();
			entries.Clear();
			entries.Add(new Entry { motion = motion, start = now, end = duration < 0 ? long.MaxValue : now + duration });
			started.Add(motion.name);
			return started.Count;
		}

		public virtual bool updateParam(ALive2DModel model)
		{
			long now = UtSystem.getUserTimeMSec();
			entries.RemoveAll(e => e.end <= now);
			foreach (Entry e in entries) e.motion.updateParam(model, now - e.start);
			return entries.Count > 0;
		}

		public bool isFinished()
		{
			long now = UtSystem.getUserTimeMSec();
			return entries.All(e => e.end <= now);
		}
	}
}

namespace live2d.framework
{
	/// <summary>Motions with priorities: a reservation keeps a slot for the motion being loaded.</summary>
	public class L2DMotionManager : MotionQueueManager
	{
		int currentPriority, reservePriority;

		public void setReservePriority(int priority) { reservePriority = priority; }

		public bool reserveMotion(int priority)
		{
			if (reservePriority >= priority || currentPriority >= priority) return false;
			reservePriority = priority;
			return true;
		}

		public int startMotionPrio(AMotion motion, int priority)
		{
			if (priority == reservePriority) reservePriority = 0;
			currentPriority = priority;
			return startMotion(motion, false);
		}

		public override bool updateParam(ALive2DModel model)
		{
			bool updated = base.updateParam(model);
			if (isFinished()) currentPriority = 0;
			return updated;
		}
	}

	public class L2DExpressionMotion : AMotion
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float>();

		public static L2DExpressionMotion loadJson(byte[] data)
		{
			var expression = new L2DExpressionMotion();
			JObject json = JObject.Parse(Encoding.UTF8.GetString(data));
			foreach (JToken p in json["params"] as JArray ?? new JArray()) expression.values[(string)p["id"]] = (float)p["val"];
			return expression;
		}

		public override int getDurationMSec() { return -1; }

		public override void updateParam(ALive2DModel model, long elapsedMSec)
		{
			foreach (var v in values) model.setParamFloat(v.Key, v.Value);
		}
	}
}
