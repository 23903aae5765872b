// Stand-in for the TouchControlsKit package: its controls. A control answers to its identifier
// (or, when that is empty, its GameObject's name); a disabled or inactive control reads 0.
// The host moves joysticks and touchpads with Move / Release and presses buttons with
// Press / Release, as a finger would.
using System.Collections.Generic;
using UnityEngine;

namespace TouchControlsKit
{
	public abstract class ControllerBase : MonoBehaviour
	{
		public string identifier;

		static readonly List<ControllerBase> all = new List<ControllerBase>();

		public string ControlName
		{
			get { return string.IsNullOrEmpty(identifier) ? gameObject.name : identifier; }
		}

		public bool IsOn
		{
			get { return enabled && gameObject.activeInHierarchy; }
		}

		protected virtual void Awake()
		{
			if (!all.Contains(this))
				all.Add(this);
		}

		/// <summary>The working control of that name, or null.</summary>
		public static ControllerBase Find(string controlName)
		{
			all.RemoveAll(c => c == null);
			foreach (ControllerBase control in all)
			{
				if (control.IsOn && control.ControlName == controlName)
					return control;
			}
			return null;
		}
	}

	public abstract class AxesBasedController : ControllerBase
	{
		float valueX;
		float valueY;

		public float Value_X
		{
			get { return IsOn ? valueX : 0f; }
			set { valueX = value; }
		}

		public float Value_Y
		{
			get { return IsOn ? valueY : 0f; }
			set { valueY = value; }
		}

		public abstract void Move(float x, float y);

		public void Release()
		{
			valueX = 0f;
			valueY = 0f;
		}
	}

	/// <summary>A stick: its values are the stick's offset, each axis held within -1..1.</summary>
	public class TCKJoystick : AxesBasedController
	{
		public override void Move(float x, float y)
		{
			Vector2 v = new Vector2(x, y);
			if (v.magnitude > 1f)
				v = v.normalized;
			Value_X = v.x;
			Value_Y = v.y;
		}
	}

	/// <summary>A swipe area: its values are the finger's movement times sensitivity.</summary>
	public class TCKTouchpad : AxesBasedController
	{
		public float sensitivity = 1f;

		public override void Move(float dx, float dy)
		{
			Value_X = dx * sensitivity;
			Value_Y = dy * sensitivity;
		}
	}

	/// <summary>A touch button: down for the first frame after a press, pressed until released.</summary>
	public class TCKButton : ControllerBase
	{
		bool pressed;
		bool downPending;
		int downFrame = -1;

		public bool isPressed
		{
			get { return IsOn && pressed; }
		}

		public void Press()
		{
			if (!pressed)
				downPending = true;
			pressed = true;
		}

		public void Release()
		{
			pressed = false;
		}

		/// <summary>
		/// Whoever looks first in the frame after a press (a reader or the button's own Update)
		/// fixes that frame as the down frame.
		/// </summary>
		public bool DownThisFrame()
		{
			Latch();
			return IsOn && downFrame == Time.frameCount;
		}

		void Latch()
		{
			if (downPending)
			{
				downPending = false;
				downFrame = Time.frameCount;
			}
		}

		void Update()
		{
			Latch();
		}

		void OnDisable()
		{
			downPending = false;
			pressed = false;
		}
	}
}
