/*
 * Spawns NumberOfNPC objects at the origin, each showing one yellow "@" at size 96, to compare
 * text rendering cost. SpawnType 0 builds TextMeshPro components; any other value builds legacy
 * TextMesh objects with TheFont.
 */
using UnityEngine;
namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {
        public int SpawnType;
        public int NumberOfNPC = 12;
        public Font TheFont;
        void Awake()
        {

        }
        // Use this for initialization
        void Start()
        {
            // Every object gets the same position, so all of them overlap in one spot.
            for (int i = 0; i < NumberOfNPC; i++)
            {
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMeshPro textMesh = go.AddComponent<TextMeshPro>();
                    textMesh.alignment = TextAlignmentOptions.Center;
                    textMesh.fontSize = 96;
                    textMesh.text = "@";
                    textMesh.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMesh textMesh = go.AddComponent<TextMesh>();
                    // Legacy TextMesh draws with its renderer's material, so the font's material
                    // is assigned along with the font itself.
                    textMesh.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    textMesh.font = TheFont;
                    textMesh.anchor = TextAnchor.MiddleCenter;
                    textMesh.fontSize = 96;
                    textMesh.color = new Color32(255, 255, 0, 255);
                    textMesh.text = "@";
                }
            }
        }
    }
}
