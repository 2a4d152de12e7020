// Stand-in for the post-processing package (UnityEngine.Rendering.PostProcessing): runtime volumes
// that hold effect settings with overridable parameters. Nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine.Rendering.PostProcessing
{
    public class ParameterOverride<T>
    {
        public T value;
        public bool overrideState;

        public void Override(T x)
        {
            overrideState = true;
            value = x;
        }

        public override string ToString()
        {
            return value + (overrideState ? " (overridden)" : "");
        }
    }

    public class BoolParameter : ParameterOverride<bool>
    {
    }

    public class FloatParameter : ParameterOverride<float>
    {
    }

    public class PostProcessEffectSettings : ScriptableObject
    {
        public BoolParameter enabled = new BoolParameter();
    }

    public class ColorGrading : PostProcessEffectSettings
    {
        public FloatParameter contrast = new FloatParameter();
    }

    /// <summary>A volume holds its settings directly; there is no separate profile asset.</summary>
    public class PostProcessVolume : MonoBehaviour
    {
        public float priority;
        public List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();
    }

    public class PostProcessManager
    {
        public static PostProcessManager instance = new PostProcessManager();

        public PostProcessVolume QuickVolume(int layer, float priority, params PostProcessEffectSettings[] settings)
        {
            var volume = new GameObject("Quick Volume") { layer = layer }.AddComponent<PostProcessVolume>();
            volume.priority = priority;
            volume.settings.AddRange(settings);
            return volume;
        }
    }

    public static class RuntimeUtilities
    {
        /// <summary>
        /// destroyProfile is ignored because a volume here has no profile, while the package's
        /// method also destroys the volume's profile when it is true.
        /// </summary>
        public static void DestroyVolume(PostProcessVolume volume, bool destroyProfile, bool destroyGameObject = true)
        {
            Object.Destroy(destroyGameObject ? volume.gameObject : volume);
        }
    }
}
