/*
 * Builds the numbered tile grid for a coloring level from two sprites held by Manager: a colored
 * reference image and a grayscale image holding the player's progress. Read is a coroutine that
 * places the background sprite, then calls AddColor for every pixel, column by column. The pos
 * field moves in step with the loop so that each pixel's tile lands at the matching world
 * position. AddColor skips near-white pixels and matches every other pixel to a palette color in
 * GameUi, adding a new color if none is close enough. It then spawns a tile and a number label for
 * the pixel. After the scan, Read marks each color whose tiles are all already filled and shows
 * the instruction panel once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class ReadImage : MonoBehaviour {

	Vector3 pos;
	public GameObject tile;
    public GameObject tile1;
	public GameObject text;
	public int colorcount;
	// Use this for initialization
	void Start () 
	{
		pos = Vector3.zero;
		colorcount=0;
	}
	
	public IEnumerator Read () 
	{
		yield return new WaitForSeconds(0);
		// Integer division centers the sprite over the grid; a 100-pixel-wide texture puts it at x
		// = 99/2 = 49.
		GameUi.o.image.transform.position = new Vector3 ((Manager.o.grayScaleImage.texture.width-1)/2,(Manager.o.grayScaleImage.texture.height-1)/2, 0);
		GameUi.o.image.transform.localScale = new Vector3 (Manager.o.grayScaleImage.texture.width*1.5f, Manager.o.grayScaleImage.texture.width*1.5f, 1);
		GameUi.o.image.GetComponent <SpriteRenderer>().sprite =Manager.o.grayScaleImage;
		for (int i = 0; i < Manager.o.coloredImage.texture.width; i++)
		{
			for(int j = 0; j < Manager.o.coloredImage.texture.height; j++)
			{
				AddColor(i,j);
				pos.y ++;
			}
			// Resetting y per column keeps pos equal to (i, j), so the tile for pixel (x, y) sits
			// at world (x, y, 0).
			pos.y = 0;
			pos.x ++;
		}
		// The counts come from AddColor; a fully filled color shows its done marker (child 1) and
		// adds to the count that Tile.Coloring compares against the palette size.
		for(int i=0;i< GameUi.o.totalTilesOfEachColor.Count;i++)
		{
			if(GameUi.o.totalTilesOfEachColor[i]==GameUi.o.tilesFilledOfEachColor[i])
			{
				GameUi.o.colorButtons[i].transform.GetChild(1).gameObject.SetActive(true);
				GameUi.o.numOfColorsCompletelyFilled++;
			}
		}
		GameUi.o.loading.SetActive (false);
		// The "instruction" key set to 1 keeps the panel from showing again.
		if(PlayerPrefs.GetInt("instruction")!=1)
		{
			GameUi.o.instruction.SetActive(true);
			PlayerPrefs.SetInt("instruction",1);
		}
	}

	public void AddColor(int x, int y)
	{
		int colorNumber=0;
		Color color =  Manager.o.coloredImage.texture.GetPixel (x, y);

		Color grayColor = Manager.o.grayScaleImage.texture.GetPixel (x, y);

		// This is the squared RGB distance from white, with alpha ignored; for example (0.9, 0.9,
		// 0.9) gives 3 × 0.01 = 0.03, which is under 0.08, so no tile is made.
		float distanceWhiteColor = (Color.white.r-color.r)*(Color.white.r-color.r)+
			(Color.white.g-color.g)*(Color.white.g-color.g)+
			(Color.white.b-color.b)*(Color.white.b-color.b);
		if (distanceWhiteColor > 0.08f) {

			int matchColor = -1;

			// The palette entry with the lowest weighted error (weights r 2, g 4, b 3, a 1) below
			// 0.20 wins; the strict comparison keeps the earlier index on a tie.
			float mErrorNew = 0.20f;



			for (int j = 0; j < GameUi.o.colors.Count; j++) {
				float mErrorTemp = 2 * (GameUi.o.colors[j].r - color.r) * (GameUi.o.colors[j].r - color.r) +
					4 * (GameUi.o.colors[j].g - color.g) * (GameUi.o.colors[j].g - color.g) +
					3 * (GameUi.o.colors[j].b - color.b) * (GameUi.o.colors[j].b - color.b) +
					(GameUi.o.colors[j].a - color.a) * (GameUi.o.colors[j].a - color.a);
				if (mErrorTemp < mErrorNew) {
					mErrorNew = mErrorTemp;
					matchColor = j;
				}

			}
			// With no match, the pixel starts a new palette color with a total of 1 and 0 filled;
			// colorNumber is 1-based, so it equals the new Count and its button is at Count - 1.
			if (matchColor < 0)
			{
				GameUi.o.totalTilesOfEachColor.Add (1);
				GameUi.o.tilesFilledOfEachColor.Add (0);
				GameUi.o.colors.Add (color);
                colorNumber = GameUi.o.colors.Count;
                GameUi.o.colorButtons [colorNumber - 1].GetComponent<Image> ().color = color;
				GameUi.o.colorButtons [colorNumber - 1].SetActive (true);
			}
			else {
				// Color numbers are 1-based, so every list and button index below is colorNumber -
				// 1.
				colorNumber = matchColor + 1;
				GameUi.o.totalTilesOfEachColor [matchColor]+=1;

			}
			GameObject number = Instantiate (text, pos, Quaternion.identity) as GameObject;
			GameObject newTile = Instantiate (tile, pos, Quaternion.identity) as GameObject;

			newTile.gameObject.tag = colorNumber.ToString ();
			Tile newtile = newTile.gameObject.GetComponent<Tile> ();
			newtile.text = number.GetComponent<TextMesh> ();
			newtile.x = x;
			newtile.y = y;
			newtile.colorNumber = colorNumber;
			newtile.rend = newTile.GetComponent<SpriteRenderer> ();
			newtile.text.text = newtile.colorNumber.ToString ();
			// Tile.Coloring writes the palette color into the grayscale texture, so a grayscale
			// pixel within 0.01 per channel of it means the tile was already filled.
			if (Mathf.Abs (grayColor.r - GameUi.o.colors [colorNumber - 1].r) < 0.01f &&
				Mathf.Abs (grayColor.g - GameUi.o.colors [colorNumber - 1].g) < 0.01f &&
				Mathf.Abs (grayColor.b - GameUi.o.colors [colorNumber - 1].b) < 0.01f &&
				Mathf.Abs (grayColor.a - GameUi.o.colors [colorNumber - 1].a) < 0.01f) {
				newtile.rend.color = GameUi.o.colors [colorNumber - 1];
				newtile.text.text = string.Empty;
				newtile.isColored = true;
				GameUi.o.tilesFilledOfEachColor [colorNumber - 1]++;
				newtile.Bodr.SetActive (false);
			}
			else 
				newtile.isColored = false;
			// Parenting under tilesParent and numberParent lets all tiles and labels be shown or
			// hidden as two groups.
			newTile.transform.parent = GameUi.o.tilesParent.transform;
			number.transform.parent = GameUi.o.numberParent.transform;
			GameUi.o.tiles.Add (newtile);
		}
	}
}
