/*
 * At start, the object's legacy UI Text label, or otherwise its TextMeshPro label, gets its text
 * replaced by what Tlumaczenia.instancja.Tlumaczenie returns for it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class WymagaTlumaczenia : MonoBehaviour {
    private void Start() {
        Text component = GetComponent<Text>();
        if (component != null) {
            string textToTranslate = component.text;
            component.text = Tlumaczenia.instancja.Tlumaczenie(textToTranslate, null);
        } else {
            // Reached only when no legacy Text component is attached.
            TextMeshProUGUI tmpComponent = GetComponent<TextMeshProUGUI>();
            string textToTranslate = tmpComponent.text;
            tmpComponent.text = Tlumaczenia.instancja.Tlumaczenie(textToTranslate, null);
        }
    }
}
