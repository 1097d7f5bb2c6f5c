using UnityEngine;

namespace CyvoTro.GooglePlayGameServices
{
    /// <summary>
    /// Component with no members; adding it to an object has no effect.
    /// </summary>
    public class GCAdapter : MonoBehaviour {

    }
} // end namespace CyvoTro.GooglePlayGameServices
