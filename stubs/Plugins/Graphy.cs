// Stand-in for the Graphy plug-in's manager (Tayx.Graphy.GraphyManager): the module states and positions
// the module interfaces name.
namespace Tayx.Graphy
{
	public class GraphyManager : UnityEngine.MonoBehaviour
	{
		public enum ModuleState { FULL, TEXT, BASIC, BACKGROUND, OFF }
		public enum ModulePosition { TOP_RIGHT, TOP_LEFT, BOTTOM_RIGHT, BOTTOM_LEFT, FREE }
	}
}
