// Stand-in for UnityEngine.Camera: state only, no rendering; screen and world points map one to one.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // Camera.main: the first enabled camera of the scene tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Object o in EngineLoop.FindInScene(typeof(Camera), false))
                    if (((Camera)o).enabled && ((Camera)o).CompareTag("MainCamera")) return (Camera)o;
                return null;
            }
        }

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> found = new List<Camera>();
                foreach (Object o in EngineLoop.FindInScene(typeof(Camera), false)) if (((Camera)o).enabled) found.Add((Camera)o);
                return found.ToArray();
            }
        }

        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;

        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
        public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
        /// <summary>
        /// A viewport point here is the world point unchanged, not Unity's 0-to-1 range across the
        /// camera's view.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position) { return position; }
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(position, Vector3.forward); }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
}
