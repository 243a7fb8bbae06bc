/*
 * Handles one shop or settings item identified by prefKey. Each select method acts only when the
 * item is owned, meaning PlayerPrefs holds 1 under prefKey, and toggles the matching saved
 * setting. The button's look is saved under prefKey plus Button, and Update copies that saved
 * color onto the button every frame, so the select methods only write preferences. For exclusive
 * choices the active item's key is stored, as activeBackgroundKey and the like, so a new choice
 * can reset the previous item's button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Select : MonoBehaviour {
    public string prefKey;
    public Color normalColor;
    public Color selectedColor;
    public Color boughtColor;
    public GameObject button;
    public Camera cam;
    public List<GameObject> Background;

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
		// A saved color whose green component is 0 is not applied, leaving the button's current
		// color.
		if(PlayerPrefsX.GetColor(prefKey + "Button").g != 0)
        {
            button.GetComponent<Image>().color = PlayerPrefsX.GetColor(prefKey + "Button");
        }
    }

    public void selectBackgroundColor()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so an unbought item falls through both
        // branches and nothing changes. Choosing a color other than the current one activates this
        // item; choosing the already active one again turns it off.
        if (PlayerPrefsX.GetColor("Background") != boughtColor && PlayerPrefs.GetInt(prefKey) == 1)
        {
            PlayerPrefsX.SetColor("Background", boughtColor);
            PlayerPrefsX.SetColor(PlayerPrefs.GetString("activeBackgroundKey") + "Button", normalColor);
            PlayerPrefsX.SetColor(prefKey + "Button", selectedColor);
            PlayerPrefs.SetString("activeBackgroundKey", prefKey);
            // Select.Update repaints only the button, so the camera and every Background object
            // with a SpriteRenderer or Image are given the new color here.
            cam.GetComponent<Camera>().backgroundColor = PlayerPrefsX.GetColor("Background");
            foreach (GameObject go in Background)
            {
                if (go.GetComponent<SpriteRenderer>() != null)
                {
                    go.GetComponent<SpriteRenderer>().color = PlayerPrefsX.GetColor("Background");
                }
                if (go.GetComponent<Image>() != null)
                {
                    go.GetComponent<Image>().color = PlayerPrefsX.GetColor("Background");
                }
            }
        }
        else if (PlayerPrefs.GetInt(prefKey) == 1)
        {
            // Deselecting returns the background to black in the saved setting, on the camera and
            // on the listed objects.
            PlayerPrefsX.SetColor("Background", new Color(0, 0, 0, 255));
            PlayerPrefsX.SetColor(prefKey + "Button", normalColor);
            cam.GetComponent<Camera>().backgroundColor = new Color(0, 0, 0);
            foreach (GameObject go in Background)
            {
                if (go.GetComponent<SpriteRenderer>() != null)
                {
                    go.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0);
                }
                if (go.GetComponent<Image>() != null)
                {
                    go.GetComponent<Image>().color = new Color(0, 0, 0);
                }
            }
        }
    }

    public void selectLineColor()
    {
        // Line and Hindernis colors follow the same toggle but only save the choice; nothing in
        // this class applies them to the scene.
        if (PlayerPrefsX.GetColor("Line") != boughtColor && PlayerPrefs.GetInt(prefKey) == 1)
        {
            PlayerPrefsX.SetColor("Line", boughtColor);
            PlayerPrefsX.SetColor(PlayerPrefs.GetString("activeLineKey") + "Button", new Color(255, 255, 255, 255));
            PlayerPrefsX.SetColor(prefKey + "Button", selectedColor);
            PlayerPrefs.SetString("activeLineKey", prefKey);
        }
        else if (PlayerPrefs.GetInt(prefKey) == 1)
        {
            PlayerPrefsX.SetColor("Line", new Color(255, 255, 255, 255));
            PlayerPrefsX.SetColor(prefKey + "Button", new Color(255, 255, 255, 255));
        }
    }

    public void selectHindernisColor()
    {
        Debug.Log("selectHindernisColor");
        if (PlayerPrefsX.GetColor("Hindernis") != boughtColor && PlayerPrefs.GetInt(prefKey) == 1)
        {
            PlayerPrefsX.SetColor("Hindernis", boughtColor);
            PlayerPrefsX.SetColor(PlayerPrefs.GetString("activeHindernisKey") + "Button", new Color(255, 255, 255, 255));
            Debug.Log("setPref");
            PlayerPrefsX.SetColor(prefKey + "Button", selectedColor);
            PlayerPrefs.SetString("activeHindernisKey", prefKey);
        }
        else if (PlayerPrefs.GetInt(prefKey) == 1)
        {
            PlayerPrefsX.SetColor("Hindernis", new Color(255, 255, 255));
            PlayerPrefsX.SetColor(prefKey + "Button", new Color(255, 255, 255));
        }
    }

    public void selectNoZoom()
    {
        
        // The button is highlighted while zoom is off; zoomActivatedOnce is set on switching zoom
        // off and is not cleared here.
        if (PlayerPrefsX.GetBool("ZoomActivated") && PlayerPrefs.GetInt(prefKey) == 1)
        {
            PlayerPrefsX.SetBool("ZoomActivated", false);
            PlayerPrefsX.SetBool("zoomActivatedOnce", true);
            PlayerPrefsX.SetColor(prefKey + "Button", selectedColor);
        }
        else if (!PlayerPrefsX.GetBool("ZoomActivated") && PlayerPrefs.GetInt(prefKey) == 1)
        {
            PlayerPrefsX.SetBool("ZoomActivated", true);
            PlayerPrefsX.SetColor(prefKey + "Button", new Color(255, 255, 255, 255));
        }
    }

    public void selectCoinMagnet()
    {
        if (!PlayerPrefsX.GetBool("MagnetActivated") && PlayerPrefs.GetInt(prefKey) == 1)
        {
            PlayerPrefsX.SetBool("MagnetActivated", true);
            PlayerPrefsX.SetColor(prefKey + "Button", selectedColor);
        }
        else if (PlayerPrefsX.GetBool("MagnetActivated") && PlayerPrefs.GetInt(prefKey) == 1)
        {
            PlayerPrefsX.SetBool("MagnetActivated", false);
            PlayerPrefsX.SetColor(prefKey + "Button", new Color(255, 255, 255, 255));
        }
    }

    public void selectRefreshTime(int refreshTimeInHours)
    {

        // Example: with 24 stored, choosing 12 saves 12 and highlights this button; choosing 12
        // again restores 24 and clears the highlight, while refreshTimeSet stays true.
        if (PlayerPrefs.GetInt("refreshTime") != refreshTimeInHours && PlayerPrefs.GetInt(prefKey) == 1)
        {
            PlayerPrefsX.SetBool("refreshTimeSet", true);
            PlayerPrefs.SetInt("refreshTime", refreshTimeInHours);
            PlayerPrefsX.SetColor(PlayerPrefs.GetString("activeRefreshTimeKey") + "Button", new Color(255, 255, 255, 255));
            PlayerPrefsX.SetColor(prefKey + "Button", selectedColor);
            PlayerPrefs.SetString("activeRefreshTimeKey", prefKey);
        }
        else if (PlayerPrefs.GetInt(prefKey) == 1)
        {
            PlayerPrefs.SetInt("refreshTime", 24);
            PlayerPrefsX.SetColor(prefKey + "Button", new Color(255, 255, 255, 255));
        }
    }

    public void selectAllHintsAvailable()
    {
        if(!PlayerPrefsX.GetBool("AllHintsAvailable") && PlayerPrefs.GetInt(prefKey) == 1)
        {
            PlayerPrefsX.SetBool("AllHintsAvailable", true);
            PlayerPrefsX.SetColor(prefKey + "Button", selectedColor);
        }
        else if(PlayerPrefsX.GetBool("AllHintsAvailable") && PlayerPrefs.GetInt(prefKey) == 1)
        {
            PlayerPrefsX.SetBool("AllHintsAvailable", false);
            PlayerPrefsX.SetColor(prefKey + "Button", new Color(255, 255, 255, 255));
        }
    }

    /// <summary>
    /// Each buy method forwards to the IAP singleton; only buyNoRefreshTime and buyAllHints pass
    /// this item's prefKey along.
    /// </summary>
    public void buy500Coins()
    {
        IAP.Instance.buy500coins();
    }

    public void buy5000Coins()
    {
        IAP.Instance.buy5000coins();
    }

    public void buyNoRefreshTime()
    {
        IAP.Instance.buyNoRefreshTime(prefKey);
    }

    public void buyAllHints()
    {
        IAP.Instance.buyAllHints(prefKey);
    }
}
