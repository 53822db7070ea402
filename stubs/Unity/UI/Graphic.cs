// Stand-in for Unity's UnityEngine.UI.Graphic, Text and Image — not the engine; a small replacement so the game's scripts run outside Unity.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        [SerializeField] Material m_Material;
        // Without an assigned material each graphic gets its own, so SetFloat on it has somewhere to go.
        public Material material { get => m_Material ??= new Material(); set => m_Material = value; }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }
}
