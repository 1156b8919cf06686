/*
 * Task choice state: offered tasks, the selected task, creation and next-availability times, and
 * cars built.
 */
using System.Collections.Generic;
using System;

public struct TasksData {	
	public TasksState state;
	public List<Task> tasksToSelectFrom;
	public Task selectedTask;
	public DateTime timeWhenTasksWereCreated;
	public DateTime timeWhenNewTasksWillBeAvailable;
	public int numberOfCarsBuilt;
}
