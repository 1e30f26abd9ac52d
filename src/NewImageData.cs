/*
 * Holds server image data: URL arrays and flags. setArrayLength sizes coloredImagesUrl from the
 * AvailableServerImages preference.
 */
using UnityEngine;

[System.Serializable]
public class NewImageData
{
    public bool hasNewImg;
    public string[] grayScaleImagesUrl;
    public string[] coloredImagesUrl;
    public bool[] isImgPicOfDay;

    public NewImageData()
    {
        
    }

    public void setArrayLength(){
        coloredImagesUrl = new string[PlayerPrefs.GetInt("AvailableServerImages")]; 
    }
}
