/*
 * Adds a centered, auto-sized TextMeshPro label at start, then rewrites it every frame with the
 * elapsed seconds.
 */
using UnityEngine;

namespace TMPro.Examples {
    
    public class SimpleScript : MonoBehaviour {
        private TextMeshPro textMeshPro;
        /// <summary>
        /// In SetText, {0:2} prints the first argument with two decimals.
        /// </summary>
        private const string Label = "The <#0050FF>count is: </color>{0:2}";
        private float counter;
        
        private void Start() {
            textMeshPro = gameObject.AddComponent<TextMeshPro>();
            textMeshPro.autoSizeTextContainer = true;
            textMeshPro.fontSize = 48;
            textMeshPro.alignment = TextAlignmentOptions.Center;
            textMeshPro.enableWordWrapping = false;
        }
        
        private void Update() {
            // The modulo wraps the shown value, so 1003.5 seconds displays as 3.50.
            textMeshPro.SetText(Label, counter % 1000);
            counter += 1 * Time.deltaTime;
        }
    }
}
