/*
 * Shared scene-index constants, a holder for the current scene index, and an integer rectangle.
 * The holder starts at MainScene (0) and accepts any int.
 */
using UnityEngine;

namespace CALNELIA.Common
{
    public class SceneName
    {
        public const int MainScene = 0;
        public const int LoginScene = 1;
        public const int GameScene = 2;
        public const int AvatarScene = 3;
        public const int PurchaseScene = 4;
        public const int GuideScene = 5;
    }

    public class SceneID
    {
        private int _sceneID;

        public SceneID()
        {
            _sceneID = SceneName.MainScene;
        }

        public int Get()
        {
            return _sceneID;
        }

        public void Set(int SceneName)
        {
            _sceneID = SceneName;
        }
    }

    public struct IRect
    {
        public int left;
        public int right;
        public int top;
        public int bottom;
        /// <summary>
        /// Parameters run left, right, bottom, top, unlike the field order, so IRect(-8, 8, -8, 8)
        /// sets bottom to -8 and top to 8.
        /// </summary>
        public IRect(int left, int right, int bottom, int top)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }
    }
}
