/*
 * Builds the home screen's level menu from 14 pairs of sprites. It loads the colored sprites from
 * Resources and saves the gray-scale ones as PNG files in persistent storage, so later runs read
 * the saved files. Once both arrays are filled, Create lays out one button per level. Each button
 * passes its index to PlayLevel, which hands that level's sprites to Manager.o and loads scene 1.
 * The first instance survives scene loads; any later copy re-shows the first one's menu child and
 * destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Home : MonoBehaviour
{
    public void PlayLevel(int n)
    {
        // n indexes both 14-entry sprite arrays, so it must be 0 to 13; PlayLevel(3) hands over
        // coloredSprites[3] and grayScaleSprites[3].
        Manager.o.levelNo = n;


        print(n);
        Manager.o.coloredImage = coloredSprites[n];
        Manager.o.grayScaleImage = grayScaleSprites[n];
        // The menu child is hidden here and shown again when a returning copy of Home runs Start.
        transform.GetChild(0).gameObject.SetActive(false);
        Loading_panel.SetActive(true);
        SceneManager.LoadScene(1);
    }
    public Sprite[] coloredSprites;
    public Sprite[] grayScaleSprites;
    public RectTransform content;
    /// <summary>
    /// Holds the first Home instance, which persists across scene loads.
    /// </summary>
    public static Home o;
    Vector3 positionToCreate;
    public GameObject buttonPrefab;
    public GameObject Loading_panel;

    private void Start()
    {
        if (o == null)
        {
            o = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            o.transform.GetChild(0).gameObject.SetActive(true);
            Destroy(gameObject);
        }
        Loading_panel.SetActive(true);
        StartCoroutine(loadTopSaveImages());
    }
    void Update()
    {
        // Escape quits only while scene 0 is active.
        if (SceneManager.GetActiveScene().buildIndex == 0 && Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    IEnumerator Create()
    {
        // A zero wait still defers the layout by one frame.
        yield return new WaitForSeconds(0f);
        content.sizeDelta = new Vector2(content.sizeDelta.x, 959f);
        // Only y is used, set to 100 below; x is replaced on every pass.
        positionToCreate = Camera.main.ViewportToScreenPoint(new Vector3(.5f, 0f, 0f));
        positionToCreate.y = 100f;
        for (int i = 0; i < 14; i++)
        {
            // Each even index starts a new row 260 lower. i=0 goes at (190,-160), i=1 at
            // (480,-160) and i=2 at (190,-420); the last row, for i=12 and 13, sits at y=-1720.
            if (i % 2 == 0)
            {
                positionToCreate.y = positionToCreate.y - 260f;
                positionToCreate.x = 190f;
            }
            else
            if (i % 2 == 1)
            {
                positionToCreate.x = 480f;
            }
            else
            {
                positionToCreate.x = 550f;
            }
            GameObject g = Instantiate<GameObject>(buttonPrefab);
            g.transform.SetParent(content.transform);
            g.GetComponent<RectTransform>().localPosition = positionToCreate;
            g.transform.localScale = Vector3.one;
            g.transform.GetChild(0).GetComponent<Image>().sprite = grayScaleSprites[i];
            // Copying i gives each listener its own index instead of the shared loop variable.
            int id = i;
            g.GetComponentInChildren<Button>().onClick.AddListener(delegate { PlayLevel(id); });
        }
        Loading_panel.SetActive(false);
    }

    public IEnumerator loadTopSaveImages()
    {
        yield return new WaitForSeconds(1f);
        Sprite currentSprite;

        coloredSprites = new Sprite[14];
        grayScaleSprites  = new Sprite[14];
        for (int i=0; i<14; i++)
        {

            // Colored sprites load under the names "0" to "13". They must exist before the second
            // loop, which takes its texture size from them.
            currentSprite = (Sprite)Resources.Load(""+i, typeof(Sprite));
            string name = currentSprite.name;
            coloredSprites[i] = currentSprite;
        }

        for(int i=0;i<14;i++)
        {
            string path = Path.Combine(Application.persistentDataPath, i.ToString() + ".png");
            if(File.Exists(path))
            {
                byte[] pngBytes = System.IO.File.ReadAllBytes(path);
                // LoadImage resizes the texture to the PNG's own size. The pivot (0,0) is the
                // bottom-left corner.
                Texture2D tex = new Texture2D(coloredSprites[i].texture.width, coloredSprites[i].texture.height, TextureFormat.RGBA32, true);
                tex.LoadImage(pngBytes);
                tex.Apply();
                grayScaleSprites[i] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0));
            }
            else
            {
                // On first run the sprite named like "3-3" is encoded to PNG, written to disk and
                // read back. EncodeToPNG needs a readable texture.
                Sprite s  = (Sprite)Resources.Load(i + "-" + i , typeof(Sprite));
                byte[] pngBytes = s.texture.EncodeToPNG();
                string path2 = Path.Combine(Application.persistentDataPath, i.ToString() + ".png");
                System.IO.File.WriteAllBytes(path2, pngBytes);

                pngBytes = System.IO.File.ReadAllBytes(path2);
                Texture2D tex = new Texture2D(s.texture.width, s.texture.height, TextureFormat.RGBA32, true);
                tex.LoadImage(pngBytes);
                tex.Apply();
                grayScaleSprites[i] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0));
            }

        }

        // Create starts only after all 14 gray-scale sprites exist.
        StartCoroutine(Create());
    }

    public IEnumerator Read_Image(float Time)
    {
        yield return new WaitForSeconds(Time);
    }

   
}
