/// <summary>
/// Three worker shifts in order: Morning (0), Afternoon (1) and Night (2).
/// </summary>
public enum WorkerShift {
	Morning,
	Afternoon,
	Night
}
