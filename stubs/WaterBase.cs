// Stand-in for WaterBase of Unity's standard water assets: the displacement scripts name it as a
// required component, and nothing calls it.
namespace UnityStandardAssets.Water
{
    public class WaterBase : UnityEngine.MonoBehaviour
    {
    }
}
