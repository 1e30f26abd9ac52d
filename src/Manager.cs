/*
 * Keeps a single Manager. The first instance to run Awake stores itself in o and survives scene
 * loads, and later copies destroy themselves. It carries levelNo and the colored and gray sprites
 * that GameUi reads and saves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;


public class Manager : MonoBehaviour {

    public int levelNo;
    public Sprite coloredImage;
    public Sprite grayScaleImage;
    public GameObject mainMenuCanvas;
    public GameObject testText;

    public static Manager o;

    private void Awake()
    {
        if (o == null)
        {
            o = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    public void ReloadMainMenuCanvas()
    {
        SceneManager.LoadScene(0);
        mainMenuCanvas.transform.GetChild(0).gameObject.SetActive(true);
    }
}
