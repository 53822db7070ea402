/*
 * Runs a two-step guide: on Start it circles SetButton, and two seconds later Text moves the
 * circle to activeButton with Slow translation.
 */
using UnityEngine;
public class GuidePanel : MonoBehaviour {
    protected GuideController guideController;

    protected Canvas canvas;

    private void Awake() {
        // The canvas is fetched in Awake so it is set before Start passes it to the guide.
        canvas = transform.GetComponentInParent<Canvas>();
    }

    private void Start() {
        guideController = transform.GetComponent<GuideController>();
        guideController.Guide(canvas, GameObject.Find("SetButton").GetComponent<RectTransform>(), GuideType.Cirle,2f,1,TranslateType.Direct,1);
        Invoke("Text",2);
    }
    public void Text() {
        guideController.Guide(canvas, GameObject.Find("activeButton").GetComponent<RectTransform>(), GuideType.Cirle,
          2,1,TranslateType.Slow,1);
    }
}
