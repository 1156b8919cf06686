/*
 * Loads scene "Gra" 0.1 seconds after this component starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadGame : MonoBehaviour
{
	private void Load()
	{
		SceneManager.LoadScene("Gra");
	}

	private void Start()
	{
		// Invoke finds Load by its name, so renaming Load breaks this call.
		base.Invoke("Load", 0.1f);
	}
}
