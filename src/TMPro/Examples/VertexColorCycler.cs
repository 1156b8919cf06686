/*
 * Recolors a TextMesh Pro text one character at a time with random opaque colors. Start launches
 * an endless coroutine that, every 0.05 seconds, writes a new color into the four vertices of the
 * next visible character and pushes only the color data to the mesh. While the text has no
 * characters, it checks again every 0.25 seconds.
 */
namespace TMPro.Examples {
    
    
    public class VertexColorCycler : UnityEngine.MonoBehaviour {
        
        private TMP_Text m_TextComponent;

        private void Awake() {
            m_TextComponent = GetComponent<TMP_Text>();
        }
        
        [System.Diagnostics.DebuggerHidden()]
        private System.Collections.IEnumerator AnimateVertexColors() {
            TMP_TextInfo textInfo = m_TextComponent.textInfo;
            int currentCharacter = 0;
            UnityEngine.Color32 c0 = m_TextComponent.color;

            while (true) {
                int characterCount = textInfo.characterCount;

                if (characterCount == 0) {
                    yield return new UnityEngine.WaitForSeconds(0.25F);
                    continue;
                }

                // A character's vertices sit in the mesh of its own material, so that material's
                // index selects the color array.
                int materialIndex = textInfo.characterInfo[currentCharacter].materialReferenceIndex;
                UnityEngine.Color32[] newVertexColors = textInfo.meshInfo[materialIndex].colors32;
                int vertexIndex = textInfo.characterInfo[currentCharacter].vertexIndex;

                if (textInfo.characterInfo[currentCharacter].isVisible) {
                    // The int overload of Random.Range excludes its upper bound, so each channel
                    // falls in 0 to 254, while alpha stays 255.
                    c0 = new UnityEngine.Color32(((byte)(UnityEngine.Random.Range(0, 255))), ((byte)(UnityEngine.Random.Range(0, 255))), ((byte)(UnityEngine.Random.Range(0, 255))), ((byte)(255)));
                    newVertexColors[vertexIndex] = c0;
                    newVertexColors[(vertexIndex + 1)] = c0;
                    newVertexColors[(vertexIndex + 2)] = c0;
                    newVertexColors[(vertexIndex + 3)] = c0;
                    m_TextComponent.UpdateVertexData(TMP_VertexDataUpdateFlags.Colors32);
                }

                // Wraps back to the first character after the last one: with 5 characters, index 4
                // becomes 0.
                currentCharacter = ((currentCharacter + 1) 
                            % characterCount);

                yield return new UnityEngine.WaitForSeconds(0.05F);
            }
        }

        private void Start() {
            StartCoroutine(AnimateVertexColors());
        }
    }
}
