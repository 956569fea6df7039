// Stand-in for the Live2D Cubism 2 framework's model base and helpers (the Live2D SDK cannot be had
// here): files are read from disk and kept; physics and pose only keep their data, eye blink does nothing.
// L2DBaseModel derives from the game's CHTObject, because LAppModel returns itself as one.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace live2d.framework
{
	public class L2DBaseModel : CHTObject
	{
		protected ALive2DModel live2DModel;
		protected L2DModelMatrix modelMatrix;
		protected Dictionary<string, AMotion> expressions = new Dictionary<string, AMotion>();
		protected Dictionary<string, AMotion> motions = new Dictionary<string, AMotion>();
		protected L2DMotionManager mainMotionManager = new L2DMotionManager();
		protected L2DMotionManager expressionManager = new L2DMotionManager();
		protected L2DEyeBlink eyeBlink;
		protected L2DPhysics physics;
		protected L2DPose pose;
		protected bool initialized, updating, lipSync;
		protected float lipSyncValue, accelX, dragX, dragY;
		protected long startTimeMSec;

		public L2DBaseModel() { startTimeMSec = UtSystem.getUserTimeMSec(); }

		public bool isInitialized() { return initialized; }
		public bool isUpdating() { return updating; }
		public void setLipSyncValue(float value) { lipSyncValue = value; }
		/// <summary>
		/// Only x is kept in this stub, and y and z are dropped; the framework's L2DBaseModel keeps
		/// all three axes.
		/// </summary>
		public void setAccel(float x, float y, float z) { accelX = x; }
		public void setDrag(float x, float y) { dragX = x; dragY = y; }

		public void loadModelData(string path)
		{
			live2DModel = Live2DModelUnity.loadModel(File.ReadAllBytes(path));
			modelMatrix = new L2DModelMatrix(live2DModel.getCanvasWidth(), live2DModel.getCanvasHeight());
			modelMatrix.setWidth(2f);
			modelMatrix.setCenterPosition(0f, 0f);
		}

		public void loadTexture(int no, string path)
		{
			var texture = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(path) };
			texture.LoadImage(File.ReadAllBytes(path));
			((Live2DModelUnity)live2DModel).setTexture(no, texture);
		}

		public AMotion loadMotion(string name, string path)
		{
			AMotion motion = Live2DMotion.loadMotion(File.ReadAllBytes(path));
			motion.name = Path.GetFileNameWithoutExtension(path);
			if (name != null) motions[name] = motion;
			return motion;
		}

		public void loadExpression(string name, string path)
		{
			AMotion expression = L2DExpressionMotion.loadJson(File.ReadAllBytes(path));
			expression.name = Path.GetFileName(path);
			expressions[name] = expression;
		}

		public void loadPhysics(string path) { physics = new L2DPhysics { data = File.ReadAllText(path) }; }
		public void loadPose(string path) { pose = new L2DPose { data = File.ReadAllText(path) }; }

		/// <summary>Whether the point (model matrix units) lies in the drawable's bounding rectangle.</summary>
		public bool hitTestSimple(string drawID, float testX, float testY)
		{
			float left, right, top, bottom;
			if (!getSimpleRect(drawID, out left, out right, out top, out bottom)) return false;
			float x = modelMatrix.invertTransformX(testX), y = modelMatrix.invertTransformY(testY);
			return left <= x && x <= right && top <= y && y <= bottom;
		}

		public bool getSimpleRect(string drawID, out float left, out float right, out float top, out float bottom)
		{
			left = right = top = bottom = 0f;
			int index = live2DModel == null ? -1 : live2DModel.getDrawDataIndex(drawID);
			if (index < 0) return false;
			float[] p = live2DModel.getTransformedPoints(index);
			left = top = float.MaxValue;
			right = bottom = float.MinValue;
			for (int i = 0; i < p.Length; i += 2)
			{
				left = Mathf.Min(left, p[i]); right = Mathf.Max(right, p[i]);
				top = Mathf.Min(top, p[i + 1]); bottom = Mathf.Max(bottom, p[i + 1]);
			}
			return true;
		}
	}

	/// <summary>Maps canvas units to the view's units: scale, then translation.</summary>
	public class L2DModelMatrix
	{
		readonly float[] tr = { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
		readonly float width, height;

		public L2DModelMatrix(float width, float height) { this.width = width; this.height = height; }
		public float[] getArray() { return tr; }
		public void setWidth(float w) { tr[0] = tr[5] = w / width; }
		public void setCenterPosition(float x, float y) { tr[12] = x - width * tr[0] / 2f; tr[13] = y - height * tr[5] / 2f; }
		public float invertTransformX(float x) { return (x - tr[12]) / tr[0]; }
		public float invertTransformY(float y) { return (y - tr[13]) / tr[5]; }
	}

	public class L2DPhysics
	{
		public string data;
		/// <summary>
		/// Empty in this stub, so loaded physics never move any model parameter; the framework's
		/// L2DPhysics runs its simulation on the model's parameters here.
		/// </summary>
		public void updateParam(ALive2DModel model) { }
	}

	public class L2DPose
	{
		public string data;
		/// <summary>
		/// Empty in this stub, so pose data never changes part opacity; the framework's L2DPose
		/// sets the opacity of each part group here.
		/// </summary>
		public void updateParam(ALive2DModel model) { }
	}

	public class L2DEyeBlink { }
}
