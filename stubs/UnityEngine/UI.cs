// Stand-in for the Unity engine's UI, not the engine: components with only the members that the
// game's scripts and the example call. Engine.Render prints what they show.
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : UIBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;

        /// <summary>The sprite's height.</summary>
        public float preferredHeight
        {
            get { return sprite == null ? 0 : sprite.height; }
        }
    }

    public class Text : UIBehaviour
    {
        public string text;
    }

    public class RawImage : UIBehaviour
    {
        public Texture2D texture;
    }

    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode
        {
            ScaleWithScreenSize
        }

        public enum ScreenMatchMode
        {
            MatchWidthOrHeight
        }

        public ScaleMode uiScaleMode;
        public Vector2 referenceResolution;
        public ScreenMatchMode screenMatchMode;
        public float matchWidthOrHeight;
    }
}
