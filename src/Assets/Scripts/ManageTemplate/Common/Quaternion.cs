/*
 * Maps the four Dir values to fixed rotations about z and back: Up is identity, Down a 180° turn,
 * Left +90° and Right -90°. mDirToAngle sends any other value, Dir.Null included, to Right.
 * mAngleToDir compares with Quaternion ==, so a rotation that is not close to one of the four
 * stored values gives Dir.Null.
 */
using UnityEngine;

namespace CALNELIA.Common
{
	public class mGetQuaternion : ManageTemplate<mGetQuaternion>
	{
		#region Private Field
		Quaternion _up = Quaternion.identity;
		Quaternion _down = new Quaternion (0, 0, 1, 0);
		Quaternion _left = new Quaternion (0, 0, 0.7071068f, 0.7071068f);
		Quaternion _right = new Quaternion (0, 0, 0.7071068f, -0.7071068f);
		#endregion


		#region
		public Quaternion Up { get { return _up; } }
		public Quaternion Down { get { return _down; } }
		public Quaternion Left { get { return _left; } }
		public Quaternion Right { get { return _right; } }
		#endregion


		#region Public Function
		public Quaternion mDirToAngle (Dir dir)
		{
			if (dir == Dir.Up)
				return _up;
			else if (dir == Dir.Down)
				return _down;
			else if (dir == Dir.Left)
				return _left;
			else
				return _right;
		}

		public Dir mAngleToDir (Quaternion angle)
		{
			if (angle == _left)
				return Dir.Left;
			else if (angle == _right)
				return Dir.Right;
			else if (angle == _up)
				return Dir.Up;
			else if (angle == _down)
				return Dir.Down;
			else
				return Dir.Null;
		}

		#endregion
	}
}
