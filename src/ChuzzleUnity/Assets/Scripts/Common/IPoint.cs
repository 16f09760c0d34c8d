/*
 * Holds an integer x, y pair as a value type, copied on assignment.
 */
namespace CALNELIA.Common
{
    public struct IPoint
    {
        public int x;
        public int y;
        public IPoint(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
