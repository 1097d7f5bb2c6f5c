// Stand-in of the namespaces that the code names only in using lines (no type from them is used): the
// engine's UnityEngine.Advertisements, UnityEngine.Analytics and UnityEditor, and GifEncoder,
// RenmeLia.DeviceNativeFeature, UnityStandardAssets.ImageEffects, CyvoTro.Common and
// CyvoTro.Application. They are declared in the game's own assembly: an empty namespace in another
// assembly (the engine stand-in) is not seen by the compiler. (UnityEngine.UI needs no declaration here:
// the engine stand-in has a type in it, UI.cs.)
// CyvoTro.Application hides UnityEngine.Application from code inside namespace CyvoTro.*; none of that
// code names Application.
namespace UnityEngine.Advertisements
{
}

namespace UnityEngine.Analytics
{
}

namespace UnityEditor
{
}

namespace GifEncoder
{
}

namespace RenmeLia.DeviceNativeFeature
{
}

namespace UnityStandardAssets.ImageEffects
{
}

namespace CyvoTro.Common
{
}

namespace CyvoTro.Application
{
}
