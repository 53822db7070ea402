using UnityEngine;
using UnityEngine.UI;

public class RedStar : MonoBehaviour
{
    Image image;

    // Start is called before the first frame update
    void Start()
    {
        image = gameObject.GetComponent<Image>();
    }

    public void Red()
    {
        image.color = new Color(1, 0, 0, 0.1f);
        // Invoke finds "Star" by name, so renaming Star silently skips the reset.
        Invoke("Star", 0.1f);
    }
    public void Star()
    {
        image.color = new Color(0, 0, 0, 0);
    }
}
