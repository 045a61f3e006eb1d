// Stand-in for Unity's UI module (UnityEngine.UI): the state of the UI parts the scripts set.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class GraphicRaycaster : Behaviour
    {
        /// <summary>
        /// Unity's enum also has TwoD and ThreeD.
        /// </summary>
        public enum BlockingObjects { None, All }
        public BlockingObjects blockingObjects;
    }
}
