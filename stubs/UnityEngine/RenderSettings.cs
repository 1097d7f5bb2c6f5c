// Stand-in of the engine's RenderSettings: only the sky material, kept and never drawn.
namespace UnityEngine
{
	public static class RenderSettings
	{
		public static Material skybox { get; set; }
	}
}
