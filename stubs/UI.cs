// Stand-in for UnityEngine.UI's Slider: the value that it shows.
namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
    }
}
