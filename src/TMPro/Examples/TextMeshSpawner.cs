/*
 * Spawns spawnCount yellow "!" labels at Start, each on a new GameObject at a random spot in a 190
 * by 190 square at height 0.5. Each label is either a TextMeshPro component or a legacy TextMesh
 * using legacyFont, depending on textType. A TextMeshProFloatingText is added to every label, with
 * movementSpeed 0 for TextMeshPro and 1 for legacy text.
 */
using UnityEngine;


namespace TMPro.Examples
{
    public class TextMeshSpawner : MonoBehaviour
    {
        // 0 = TextMeshPro
        // 1 = Legacy TextMesh
        public int textType;

        /// <summary>
        /// Read only in the legacy branch, where it supplies both the renderer's material and the
        /// font.
        /// </summary>
        public Font legacyFont;

        /// <summary>
        /// Each spawn overwrites this, so after Start it refers only to the last label created.
        /// </summary>
        TextMeshProFloatingText floatingText;

        /// <summary>
        /// Zero or a negative count spawns nothing.
        /// </summary>
        public int spawnCount = 12;

        void Awake()
        {
        }

        void Start()
        {
            // SPAWN A BUNCH OF TEXT OBJECTS AROUND THE CENTER POINT
            for (int i = 0; i < spawnCount; i++)
            {

                // Any value other than 0 takes the legacy branch, so 2 behaves like 1.
                switch (textType)
                {
                    case 0:
                        GameObject go = new GameObject();
                        // X and Z are drawn independently from -95 to 95.
                        go.transform.position = new Vector3(Random.Range(-95f, 95f), 0.5f, Random.Range(-95f, 95f));

                        TextMeshPro text_mesh = go.AddComponent<TextMeshPro>();
                        text_mesh.fontSize = 96;
                        text_mesh.text = "!";
                        text_mesh.color = new Color32(255, 255, 0, 255);

                        floatingText = go.AddComponent<TextMeshProFloatingText>();
                        floatingText.movementSpeed = 0; // Special case as we don't want the object to move in the demo.
                        break;
                    default:
                        go = new GameObject();
                        go.transform.position = new Vector3(Random.Range(-95f, 95f), 0.5f, Random.Range(-95f, 95f));

                        TextMesh old_text_mesh = go.AddComponent<TextMesh>();
                        old_text_mesh.GetComponent<Renderer>().sharedMaterial = legacyFont.material;
                        old_text_mesh.font = legacyFont;
                        old_text_mesh.anchor = TextAnchor.LowerCenter;
                        old_text_mesh.fontSize = 96;
                        old_text_mesh.color = new Color32(255, 255, 0, 255);
                        old_text_mesh.text = "!";

                        floatingText = go.AddComponent<TextMeshProFloatingText>();
                        floatingText.movementSpeed = 1;
                        break;
                }
            }
        }
    }
}
