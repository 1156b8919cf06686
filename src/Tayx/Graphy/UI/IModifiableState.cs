/*
 * Contract for UI modules that accept a new module state, optionally also refreshing their
 * parameters.
 */
namespace Tayx.Graphy.UI
{
    public interface IModifiableState
    {
        void SetState(GraphyManager.ModuleState state, bool updateParameters);
    }
}
