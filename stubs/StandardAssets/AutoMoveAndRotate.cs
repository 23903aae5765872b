// Stand-in for Unity Standard Assets' AutoMoveAndRotate utility: turns its object by
// rotateDegreesPerSecond.value every second, in scaled time (VulcanManager spins the barrel).
using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class AutoMoveAndRotate : MonoBehaviour
	{
		[Serializable]
		public class Vector3andSpace
		{
			public Vector3 value;
			public Space space = Space.Self;
		}

		public Vector3andSpace rotateDegreesPerSecond = new Vector3andSpace();

		void Update()
		{
			transform.Rotate(rotateDegreesPerSecond.value * Time.deltaTime, rotateDegreesPerSecond.space);
		}
	}
}
