/*
 * Three GameObject references: background behind the panel, panel background, and the panel.
 */
using UnityEngine;

public struct PanelGameObjectsContainer {
	public GameObject backgroundBehindPanel;
	public GameObject panelBackground;	
	public GameObject panel;	  
}
