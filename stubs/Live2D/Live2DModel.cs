// Stand-in for the Live2D Cubism 2 runtime's model classes (the Live2D SDK cannot be had here): a
// model keeps its parameters in a dictionary; nothing is drawn. A model file that
// holds JSON gives the canvas size and the drawables' rectangles (canvas units, y down):
// {"canvas":[1000,1000],"draw":{"D_REF.HEAD":[left,top,right,bottom]}}; any other file is a model
// with a 1000 x 1000 canvas and no drawables.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace live2d
{
	public abstract class ALive2DModel
	{
		Dictionary<string, float> param = new Dictionary<string, float>();
		readonly Dictionary<string, float> saved = new Dictionary<string, float>();
		protected float canvasWidth = 1000f, canvasHeight = 1000f;
		protected readonly List<KeyValuePair<string, float[]>> drawables = new List<KeyValuePair<string, float[]>>();

		public float getParamFloat(string id) { float v; param.TryGetValue(id, out v); return v; }
		public void setParamFloat(string id, float value) { setParamFloat(id, value, 1f); }
		public void setParamFloat(string id, float value, float weight) { param[id] = getParamFloat(id) * (1f - weight) + value * weight; }
		public void addToParamFloat(string id, float value, float weight) { param[id] = getParamFloat(id) + value * weight; }
		public void setPartsOpacity(string id, float value) { }
		/// <summary>Restores the values that saveParam kept.</summary>
		public void loadParam() { foreach (var p in saved) param[p.Key] = p.Value; }
		public void saveParam() { saved.Clear(); foreach (var p in param) saved[p.Key] = p.Value; }
		public void update() { }
		public void draw() { }
		public float getCanvasWidth() { return canvasWidth; }
		public float getCanvasHeight() { return canvasHeight; }
		public int getDrawDataIndex(string id) { return drawables.FindIndex(d => d.Key == id); }

		/// <summary>The drawable's corner points (x, y pairs) in canvas units.</summary>
		public float[] getTransformedPoints(int index)
		{
			float[] r = drawables[index].Value;
			return new[] { r[0], r[1], r[2], r[1], r[2], r[3], r[0], r[3] };
		}
	}

	public class Live2DModelUnity : ALive2DModel
	{
		readonly Dictionary<int, Texture2D> textures = new Dictionary<int, Texture2D>();

		public static Live2DModelUnity loadModel(byte[] data)
		{
			var model = new Live2DModelUnity();
			JObject json = null;
			try { json = JObject.Parse(System.Text.Encoding.UTF8.GetString(data)); } catch (Newtonsoft.Json.JsonException) { }
			if (json == null) return model;
			if (json["canvas"] is JArray c) { model.canvasWidth = (float)c[0]; model.canvasHeight = (float)c[1]; }
			foreach (JProperty d in (json["draw"] as JObject ?? new JObject()).Properties())
				model.drawables.Add(new KeyValuePair<string, float[]>(d.Name, d.Value.Select(v => (float)v).ToArray()));
			return model;
		}

		public void setTexture(int no, Texture2D texture) { textures[no] = texture; }
		public void setMatrix(Matrix4x4 m) { }
	}

	public static class UtSystem
	{
		/// <summary>The simulated clock in milliseconds.</summary>
		public static long getUserTimeMSec() { return (long)(Time.time * 1000f); }
	}
}
