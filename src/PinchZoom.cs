using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pinching changes the camera zoom. Crossing an orthographic size of 55 switches between the
/// numbered tile grid and a sprite preview of the painted picture.
/// </summary>
public class PinchZoom : MonoBehaviour {

	
	public Camera cam;

	public float orthoSize;

	public float perspectiveZoomSpeed = 0.5f;        // The rate of change of the field of view in perspective mode.
	public float orthoZoomSpeed = 0.5f;        // The rate of change of the orthographic size in orthographic mode.

	bool isNumberEnable;

	bool showNumber;

	Color fadingColor;


	void Start()
	{
		// The fade overlay starts as fully transparent white.
		fadingColor = Color.white;
		fadingColor.a = 0.0f;
		GameUi.o.FadingAnimation.color = fadingColor;
	}
	
	// Update is called once per frame
	void Update()
	{
		pinchZoomFun ();
	}

	public void pinchZoomFun()
	{

		// If there are two touches on the device...
		if (Input.touchCount == 2)
		{
			// Store both touches.
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
			
			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
			
			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
			
			// Find the difference in the distances between each frame.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
			
			// If the camera is orthographic...
			if (cam.orthographic)
			{
				// ... change the orthographic size based on the change in distance between the touches.
				cam.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
				
				// Make sure the orthographic size never drops below zero.
				cam.orthographicSize = Mathf.Max(cam.orthographicSize, 0.1f);
				// The size stays within 10..190, so the 55 threshold below is always reachable
				// both ways.
				cam.orthographicSize = Mathf.Clamp(cam.orthographicSize, 10, 190);
			

				// At exactly 55 neither branch switches. The view changes only once the size is
				// strictly past the threshold.
				if(showNumber)
				{
					if(cam.orthographicSize>55)
					{
						// The picture set chosen in CreateUI picks the save file name: levelNo,
						// 300+levelNo, 600+levelNo, or levelNo+"newdaily". File names of the sets
						// stay apart only while levelNo is below 300.
						if(CreateUI.o.two)
						{
							int pID=300+Manager.o.levelNo;
							// Zooming out also saves progress. The PNG is built from the texture's
							// pixel data, so tiles set with SetPixel are included.
							byte[] bytes = Manager.o.grayScaleImage.texture.EncodeToPNG();        
							string filePath = System.IO.Path.Combine(Application.persistentDataPath, pID + ".png");
							System.IO.File.WriteAllBytes(filePath, bytes);
							// LoadImage resizes the texture to the PNG's own dimensions, so the
							// size given here is replaced.
							Texture2D texturee= new  Texture2D (Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
							texturee.LoadImage(bytes);
							texturee.Apply();
							
							// The pivot is at the centre to match where ReadImage.Read placed the
							// preview.
							GameUi.o.image.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturee,new Rect (0f, 0f, texturee.width, texturee.height), new Vector2(0.5f, 0.5f));
							GameUi.o.linedTiles.SetActive(false);
							GameUi.o.image.SetActive(true);
							GameUi.o.tilesParent.SetActive(false);
							GameUi.o.numberParent.SetActive(false);
							showNumber=false;
						}
						else if(CreateUI.o.one)
						{
							
							byte[] bytes = Manager.o.grayScaleImage.texture.EncodeToPNG();        
							string filePath = System.IO.Path.Combine(Application.persistentDataPath, Manager.o.levelNo + ".png");
							System.IO.File.WriteAllBytes(filePath, bytes);
							Texture2D texturee= new  Texture2D (Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
							texturee.LoadImage(bytes);
							texturee.Apply();
							
							GameUi.o.image.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturee,new Rect (0f, 0f, texturee.width, texturee.height), new Vector2(0.5f, 0.5f));
							GameUi.o.linedTiles.SetActive(false);
							GameUi.o.image.SetActive(true);
							GameUi.o.tilesParent.SetActive(false);
							GameUi.o.numberParent.SetActive(false);
							showNumber=false;
						}
						else if(CreateUI.o.three)
						{
							int pID=600+Manager.o.levelNo;
							byte[] bytes = Manager.o.grayScaleImage.texture.EncodeToPNG();        
							string filePath = System.IO.Path.Combine(Application.persistentDataPath, pID + ".png");
							System.IO.File.WriteAllBytes(filePath, bytes);
							Texture2D texturee= new  Texture2D (Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
							texturee.LoadImage(bytes);
							texturee.Apply();
							
							GameUi.o.image.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturee,new Rect (0f, 0f, texturee.width, texturee.height), new Vector2(0.5f, 0.5f));
							GameUi.o.linedTiles.SetActive(false);
							GameUi.o.image.SetActive(true);
							GameUi.o.tilesParent.SetActive(false);
							GameUi.o.numberParent.SetActive(false);
							showNumber=false;
						}
						else if(CreateUI.o.four)//Daily
						{
							
							byte[] bytes = Manager.o.grayScaleImage.texture.EncodeToPNG();        
							string filePath = System.IO.Path.Combine(Application.persistentDataPath, Manager.o.levelNo + "newdaily.png");
							System.IO.File.WriteAllBytes(filePath, bytes);
							Texture2D texturee= new  Texture2D (Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
							texturee.LoadImage(bytes);
							texturee.Apply();
							
							GameUi.o.image.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (texturee,new Rect (0f, 0f, texturee.width, texturee.height), new Vector2(0.5f, 0.5f));
							GameUi.o.linedTiles.SetActive(false);
							GameUi.o.image.SetActive(true);
							GameUi.o.tilesParent.SetActive(false);
							GameUi.o.numberParent.SetActive(false);
							showNumber=false;
						}
					}
					
				}
				else
				{
					// Zooming back in restores the tiles and numbers and hides the preview.
					if(cam.orthographicSize<55)
					{
						showNumber=true;
						GameUi.o.linedTiles.SetActive(true);
						GameUi.o.image.SetActive(false);
						GameUi.o.tilesParent.SetActive(true);
						GameUi.o.numberParent.SetActive(true);
					print("zoooooommmmm");
					}
				}
			}
			else
			{
				// Otherwise change the field of view based on the change in distance between the touches.
				cam.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;
				
				// Clamp the field of view to make sure it's between 0 and 180.
				cam.fieldOfView = Mathf.Clamp(cam.fieldOfView, 0.1f, 179.9f);
			}
		}
	}
}
