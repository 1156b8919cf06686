/// <summary>
/// Three task states: not selected, selected, and waiting for a new task.
/// </summary>
public enum TasksState {
	NotSelected,
	Selected,
	WaitingForNewTask
}
