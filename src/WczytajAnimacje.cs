using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class WczytajAnimacje : MonoBehaviour {

	public string co;
	private Image obrazek;
	private SpriteRenderer sprite;
	public bool uMnieNieSprawdzajPerformance;

	void Start () {

		// Below the required graphics memory the component removes itself and never hides the
		// image, unless uMnieNieSprawdzajPerformance is set.
		if (SystemInfo.graphicsMemorySize < Samouczek.Instance.wymaganaRAMGrafiki && !uMnieNieSprawdzajPerformance) {
			Destroy (this);
		} else {

			obrazek = this.GetComponent<Image> ();

			if (obrazek != null) {
				// Hidden until the controller is assigned.
				obrazek.enabled = false;
			} else {
				sprite = this.GetComponent<SpriteRenderer> ();
				sprite.enabled = false;
			}
            
			// An empty co falls back to the object's name as the resource path.
			if (co == "") {
				co = this.gameObject.name;
			}

			StartCoroutine (WczytajResource());

		}
	}

	IEnumerator WczytajResource () {

		yield return new WaitForSeconds (0.1f);

		// The prefab is instantiated only to read its Animator's controller; the copy is destroyed
		// once the controller is assigned to this object's Animator.
		GameObject multiRownolegle = Instantiate (Resources.Load("Animacje/"+co) as GameObject);

		yield return null;

		Animator oryginal = multiRownolegle.GetComponent<Animator> ();
		Animator zapas = this.gameObject.GetComponent<Animator> ();

		zapas.runtimeAnimatorController = oryginal.runtimeAnimatorController;

		Destroy (multiRownolegle);

		if (obrazek != null) {
			obrazek.enabled = true;
		} else if (sprite != null) {
			sprite.enabled = true;
		}
	}
}
