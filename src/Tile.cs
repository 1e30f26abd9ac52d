using UnityEngine;

/// <summary>
/// Holds one pixel tile of the grid, set up by ReadImage.AddColor with its coordinates, 1-based
/// color number, renderer, label and border. Coloring fills the tile only if it is unfilled and the
/// selected color matches, then updates the GameUi counters. In click mode, OnMouseDown colors the
/// tile on a single touch and records the press in GameUi; in swipe mode, OnMouseOver colors it as
/// the finger passes.
/// </summary>
public class Tile : MonoBehaviour {


	public int x;
	public int y;
	public int colorNumber;
	public bool isColored;
	public SpriteRenderer rend;
	public TextMesh text;
	public GameObject Bodr;

	public void Coloring()
	{
		if (isColored == false) {
			if (GameUi.o.selectedColor == colorNumber) {
				rend.color = GameUi.o.colors [colorNumber - 1];
				text.text = string.Empty;
				Bodr.SetActive (false);
				isColored = true;
				// Pre-increment counts this tile before the comparison; when it reaches the total
				// the color is done, and when every color is done the rate prompt opens unless
				// "rateus" is 1.
				int value = ++GameUi.o.tilesFilledOfEachColor[colorNumber-1];
				if (value == GameUi.o.totalTilesOfEachColor [colorNumber - 1]) {
					GameUi.o.colorButtons [colorNumber - 1].transform.GetChild (1).gameObject.SetActive (true);
					if(++GameUi.o.numOfColorsCompletelyFilled == GameUi.o.colors.Count)
					{
						if(PlayerPrefs.GetInt("rateus")!=1){
							GameUi.o.CallRateUs();
						}
					}
				}
				// Writing the palette color into the grayscale image is what lets
				// ReadImage.AddColor restore this tile as filled.
				Manager.o.grayScaleImage.texture.SetPixel (x, y, GameUi.o.colors [colorNumber - 1]);
			}
		}
		
	}

	void OnMouseDown()
	{

		if (Input.touchCount == 1) {
			Coloring ();
			if(GameUi.o.coloringType == ColoringType.click)
			{
				GameUi.o.isMouseDown=true;
				GameUi.o.mouseDownPosition=Input.mousePosition;
				GameUi.o.mouseDownTime=Time.time;
				GameUi.o.selected=this.gameObject;
			}
		

		
		}
	}
	void OnMouseOver () {
		if (Input.touchCount == 1) {
			if((GameUi.o.coloringType == ColoringType.swipe))
			{
				Coloring();
		}
		
	}
		
}
}
