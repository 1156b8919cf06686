/*
 * Contract for UI modules that can be moved to one of the manager's module positions.
 */
namespace Tayx.Graphy.UI
{
    public interface IMovable
    {
        void SetPosition(GraphyManager.ModulePosition position);
    }
}
