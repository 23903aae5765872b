// Stand-in for the TouchControlsKit package (on-screen joysticks, touchpads and buttons):
// TCKInput reads the control of a given name. Only what src/ calls, plus what the host needs
// to press and move the controls.
using System.Collections.Generic;
using UnityEngine;

namespace TouchControlsKit
{
	public enum AxisType
	{
		X,
		Y
	}

	public static class TCKInput
	{
		/// <summary>The axis of the active, enabled joystick or touchpad of that name; else 0.</summary>
		public static float GetAxis(string controllerName, AxisType axis)
		{
			AxesBasedController control = ControllerBase.Find(controllerName) as AxesBasedController;
			if (control == null)
				return 0f;
			return axis == AxisType.X ? control.Value_X : control.Value_Y;
		}

		/// <summary>True only in the first frame that runs after the button of that name was pressed.</summary>
		public static bool GetButtonDown(string buttonName)
		{
			TCKButton button = ControllerBase.Find(buttonName) as TCKButton;
			return button != null && button.DownThisFrame();
		}
	}
}
