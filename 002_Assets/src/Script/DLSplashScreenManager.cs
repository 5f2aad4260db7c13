using UnityEngine;
using BeatDetection;

public class DLSplashScreenManager : MonoBehaviour
{
	public Texture[] logoTextures; // textures to go through in order
	public Color[] backgroundColors;
	public float logoDisplayTime; // time in seconds to display each texture
	public string nextSceneName; // scene to load after splash screen is finished
		
	private int currentLogo;
	private Rect displayRect;
		
	void Awake()
	{
		currentLogo = -1;
		NextLogo(); 
		InvokeRepeating("NextLogo", logoDisplayTime, logoDisplayTime);
	}
    
		
	void OnGUI()
	{
		// the number should always be in this range, but just to be safe
		if (currentLogo >= 0 && currentLogo < logoTextures.Length)
		{
			GUI.DrawTexture(displayRect, logoTextures[currentLogo]);
		}
	}
	

	public void NextLogo()
	{
		currentLogo++;
		if (currentLogo < logoTextures.Length)
		{
			// figure out how to crop the picture using the given aspect ratio
			float width = camera.pixelWidth;
            float height = camera.pixelHeight;
			displayRect = new Rect((camera.pixelWidth - width)/2, (camera.pixelHeight - height)/2, width, height);
		}
		else
		{
			Application.LoadLevel(nextSceneName);
		}
	}
}
