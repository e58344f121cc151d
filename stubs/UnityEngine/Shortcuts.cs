// Stand-in for the Unity engine (Unity 4's component shortcuts on GameObject and Component, prefab assets):
// not the engine itself, only what the game's scripts call. Each shortcut is GetComponent of that type.
namespace UnityEngine
{
    public sealed partial class GameObject
    {
        /// <summary>A GameObject that is an asset (a prefab), not part of the scene: it is never active in the hierarchy,
        /// so its scripts do not run and Find does not see it; Instantiate copies it into the scene.</summary>
        internal bool isAsset;

        internal static GameObject CreateAsset(string name)
        {
            var go = new GameObject(true);
            go.isAsset = true;
            go.name = name;
            go.tag = "Untagged";
            go.ownTransform = new Transform();
            go.Attach(go.ownTransform);
            return go;
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
    }

    public partial class Component
    {
        public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
        public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
        public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
        public GUIText guiText { get { return gameObject.GetComponent<GUIText>(); } }
    }
}
