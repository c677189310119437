// Stand-in for the Standard Assets cross-platform input (UnityStandardAssets.CrossPlatformInput):
// named virtual axes that touch controls write and movement scripts read; they go with the scene,
// so a newly loaded scene starts with every axis at rest.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static float GetAxis(string name) { axes.TryGetValue(name, out float value); return value; }
	}

	public class Joystick : MonoBehaviour
	{
		public string horizontalAxisName = "Horizontal";
		public string verticalAxisName = "Vertical";

		public void reset()
		{
			CrossPlatformInputManager.SetAxis(horizontalAxisName, 0);
			CrossPlatformInputManager.SetAxis(verticalAxisName, 0);
		}
	}
}
