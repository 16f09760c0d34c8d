/*
 * Signed angle, in degrees, of the direction p1→p2 measured from +x.
 */
using UnityEngine;

namespace CALNELIA.Common{
	public class mVector3ToQuaternion : ManageTemplate<mVector3ToQuaternion>{

		#region Public Function

		/// <summary>
		/// Fors v3.z between range -180 ~ 180
		/// </summary>
		public float mVector3ToAngle (Vector2 p1, Vector2 p2)
		{
			float angle = Vector3.Angle (Vector3.right, p2 - p1);
			// Example: p2 - p1 = (0, -1) gives 90, negated to -90.
			if ((p2 - p1).y < 0)
				return -angle;
			else
				return angle;
		}

		#endregion
	}
}
