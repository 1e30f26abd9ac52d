/*
 * Builds the Home game's two scenes in code, registering them as scene 0 (Menu) and scene 1
 * (Colouring). Menu makes a scroll content, a loading panel holding a radial progress bar and a
 * Level template, then hands them to a Home component on the canvas. Colouring frames the picture
 * held by Manager.o.coloredImage and puts a Read_and_Write component on a white sprite of the same
 * size, wiring its twenty colour buttons, hint, share and back controls.
 */
using ProgressBar;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The Home game's two scenes, as the Unity scenes hold them.
/// </summary>
public static class HomeScenes
{
    public static void Register()
    {
        Engine.RegisterScene(0, Menu);
        Engine.RegisterScene(1, Colouring);
    }

    static void Menu()
    {
        MakeCamera(new Vector3(0, 0, -10), 5);
        Make("Manager", null, typeof(Manager));

        GameObject canvas = MakeUI("Home", null);
        Transform menu = MakeUI("Menu", canvas.transform, typeof(Image)).transform;
        Transform scroll = MakeUI("Scroll View", menu).transform;
        RectTransform content = (RectTransform)MakeUI("Content", scroll).transform;

        GameObject loading = MakeUI("Loading", canvas.transform, typeof(Image));
        GameObject circlebar = MakeUI("Circlebar", loading.transform);
        ProgressRadialBehaviour bar = MakeUI("Radial", circlebar.transform, typeof(Image), typeof(ProgressRadialBehaviour)).GetComponent<ProgressRadialBehaviour>();
        bar.ProgressSpeed = 1;
        bar.TriggerOnComplete = true;
        bar.circlebar = circlebar;
        // Sets the private m_AttachedText field by reflection. If the name does not match a field
        // exactly, GetField returns null and the SetValue call throws.
        Field(bar, "m_AttachedText", MakeUI("Percent", circlebar.transform, typeof(Text)).GetComponent<Text>());
        // The loading panel and its progress bar start hidden.
        loading.SetActive(false);

        GameObject level = Engine.Prefab("Level", typeof(RectTransform), typeof(Image), typeof(Button));
        MakeUI("Picture", level.transform, typeof(Image));

        Home home = canvas.AddComponent<Home>();
        home.content = content;
        home.buttonPrefab = level;
        home.Loading_panel = loading;
    }

    static void Colouring()
    {
        // One picture pixel is one world unit, and the camera frames the picture.
        Texture2D picture = Manager.o.coloredImage.texture;
        // There is no margin, and the centre is width/2, because here one picture pixel is one
        // world unit. Example: a 100x80 picture on a 1080x1920 screen gives max(80, 177.8) / 2 ≈
        // 88.9.
        float size = Mathf.Max(picture.height, picture.width * (float)Screen.height / Screen.width) / 2;
        MakeCamera(new Vector3(picture.width / 2f, picture.height / 2f, -10), size).AddComponent<TouchCamera>();
        Make("AdMob", null, typeof(AdMob));

        GameObject canvas = MakeUI("Canvas", null);
        GameObject loading = MakeUI("Loading", canvas.transform, typeof(Image));

        GameObject picObject = Make("Picture", null, typeof(SpriteRenderer), typeof(BoxCollider2D));
        // Sprite.Create defaults to 100 pixels per unit, so a w-pixel sprite is w/100 units wide;
        // scaling by 100 makes each pixel one world unit.
        picObject.transform.localScale = new Vector3(100, 100, 1);
        Read_and_Write rw = picObject.AddComponent<Read_and_Write>();
        rw.white_img = Blank("white", picture.width, picture.height);
        picObject.GetComponent<SpriteRenderer>().sprite = rw.white_img;
        rw.text_pre = Engine.Prefab("Number", typeof(TextMesh));
        rw.sprite_btn = Blank("done");
        rw.loading_panel = loading;

        Transform colours = MakeUI("Colours", canvas.transform).transform;
        rw.btn = new Button[20];
        for (int i = 0; i < 20; i++)
        {
            // The number is offset by one from the name, so "Colour 1" calls Button_click(2). n is
            // copied on each pass so each lambda keeps its own value.
            int n = i + 2;
            GameObject b = MakeButton("Colour " + (i + 1), colours, () => rw.Button_click(n));
            b.SetActive(false);
            rw.btn[i] = b.GetComponent<Button>();
        }
        rw.hint_btn = MakeButton("Hint", canvas.transform, rw.HINT).GetComponent<Button>();
        // A button that is not interactable is skipped by the click command until the game enables
        // it.
        rw.hint_btn.interactable = false;
        rw.sharebtn = MakeButton("Share", canvas.transform, rw.share_screenshot);
        rw.sharebtn.SetActive(false);
        MakeButton("Back", canvas.transform, rw.Back_button);
    }
}
