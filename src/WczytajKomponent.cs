using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Loads a prefab from Resources when enabled, copies one visual asset reference from it onto this
/// object, and clears that reference again when disabled.
/// </summary>
public class WczytajKomponent : MonoBehaviour {

	/// <summary>
	/// Selects the branch to run: "Image", "SpriteRenderer" or "Animator"; any other value,
	/// including an empty string, falls through to the Button case.
	/// </summary>
	public string ifComponentName;
	/// <summary>
	/// Resources path of the prefab whose component supplies the asset to copy.
	/// </summary>
	public string resourceToLoad;

	/// <summary>
	/// Each branch instantiates a temporary copy of the prefab, copies the asset reference onto
	/// this object, then destroys the copy; the copied reference stays on this object.
	/// </summary>
	public void OnEnable() {
		// Skips loading when an ancestor is faded, so a hidden object gets no asset assigned.
		if (ParentJestNiewidoczny())
			return;

        if (ifComponentName == "Image") {
            GameObject go = (GameObject)Instantiate(Resources.Load(resourceToLoad));
            Image tempComponent = go.GetComponent<Image>();
            SkopiujImage(tempComponent, gameObject);
            Destroy(go);
        }
        else if (ifComponentName == "SpriteRenderer") {
            GameObject go = (GameObject)Instantiate(Resources.Load(resourceToLoad));
            SpriteRenderer tempComponent = go.GetComponent<SpriteRenderer>();
            SkopiujSpriteRenderer(tempComponent, gameObject);
            Destroy(go);
        }
        else if (ifComponentName == "Animator") {
            GameObject go = (GameObject)Instantiate(Resources.Load(resourceToLoad));
            Animator tempComponent = go.GetComponent<Animator>();
            SkopiujAnimator(tempComponent, gameObject);
            Destroy(go);
        }
        else {
            GameObject go = (GameObject)Instantiate(Resources.Load(resourceToLoad));
            Button tempComponent = go.GetComponent<Button>();
            SkopiujButton(tempComponent, gameObject);
            Destroy(go);
        }
    }

    /// <summary>
    /// Drops the reference set in OnEnable, choosing the same branch by ifComponentName.
    /// </summary>
    public void OnDisable() {
        if (ifComponentName == "Image") {
            gameObject.GetComponent<Image>().sprite = null;
        }
        else if (ifComponentName == "SpriteRenderer") {
            gameObject.GetComponent<SpriteRenderer>().sprite = null;
        }
        else if (ifComponentName == "Animator") {
            gameObject.GetComponent<Animator>().runtimeAnimatorController = null;
        }
        else {
            // A default SpriteState holds no sprites.
            gameObject.GetComponent<Button>().spriteState = new SpriteState();
        }
    }

    /// <summary>
    /// Walks up from the direct parent to the root and returns true at the first CanvasGroup with
    /// alpha below 1, such as 0.5; a CanvasGroup on this object itself is not checked.
    /// </summary>
    private bool ParentJestNiewidoczny() {
        Transform parent = gameObject.transform.parent;
        while(parent != null) {
            CanvasGroup parentGroup = parent.GetComponent<CanvasGroup>();
            if(parentGroup != null && parentGroup.alpha < 1) {
                return true;
            }
            parent = parent.parent;
        }
        return false;
    }

    private static void SkopiujImage(Image A, GameObject B) {
        Image tempComponent = B.GetComponent<Image>();
        tempComponent.sprite = A.sprite;
    }

    private static void SkopiujSpriteRenderer(SpriteRenderer A, GameObject B) {
        SpriteRenderer tempComponent = B.GetComponent<SpriteRenderer>();
        tempComponent.sprite = A.sprite;
    }

    private static void SkopiujAnimator(Animator A, GameObject B) {
        Animator tempComponent = B.GetComponent<Animator>();
        tempComponent.runtimeAnimatorController = A.runtimeAnimatorController;
    }

    private static void SkopiujButton(Button A, GameObject B) {
        // Adds a Button to the target, then fetches it with GetComponent.
        B.AddComponent<Button>();
        Button tempComponent = B.GetComponent<Button>();
        // Only the highlighted, pressed and disabled sprites are copied; any other SpriteState
        // field stays at its default.
        SpriteState tempSpriteState = new SpriteState();
        tempSpriteState.highlightedSprite = A.spriteState.highlightedSprite;
        tempSpriteState.pressedSprite = A.spriteState.pressedSprite;
        tempSpriteState.disabledSprite = A.spriteState.disabledSprite;
        tempComponent.spriteState = tempSpriteState;
    }
}
