/*
 * Switches shop tabs: loadCanvas shows one page and hands it to this object's ScrollRect, and
 * loadText highlights one tab label.
 */
using System.Collections.Generic;
using UnityEngine;

public class Shop : MonoBehaviour {

    public List<GameObject> canvas;
    public List<GameObject> texts;
    public Color highlighted;
    public Color normal;

	// Use this for initialization
	void Start () {
		
	}

    public void loadCanvas(GameObject Thiscanvas)
    {
        foreach(GameObject go in canvas)
        {
            go.SetActive(false);
        }
        Thiscanvas.SetActive(true);
        // The ScrollRect must sit on this object; pointing its content at the page makes only the
        // shown page scroll.
        this.GetComponent<UnityEngine.UI.ScrollRect>().content = Thiscanvas.GetComponent<RectTransform>();
    }

    public void loadText(GameObject ThisText)
    {
        foreach(GameObject text in texts)
        {
            text.GetComponent<UnityEngine.UI.Text>().color = normal;
        }
        ThisText.GetComponent<UnityEngine.UI.Text>().color = highlighted;
    }
}
