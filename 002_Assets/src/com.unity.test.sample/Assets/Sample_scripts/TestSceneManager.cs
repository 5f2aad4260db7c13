/*
 * Draws two IMGUI buttons. Open sends a PlayHaven open request. Content sends a content request
 * for "more_games" and clears the notifier view if one is assigned.
 */
using UnityEngine;

public class TestSceneManager : MonoBehaviour
{
    
    void OnGUI()
    {
        float top = 20;
        float left = 20;
        float width = 280;
    
        GUI.depth = 2;
        if (GUI.Button(new Rect(left,top,width,40), "Open"))
        {
            PlayHaven.OpenRequest request = new PlayHaven.OpenRequest("token","secret");
            request.Send();
        }
        // The += moves the second button 50 px down, which leaves a 10 px gap under the 40 px
        // first button.
        if (GUI.Button(new Rect(left,top += 50,width,40), "Content"))
        {
            PlayHaven.ContentRequest request = new PlayHaven.ContentRequest("token","secret","more_games");
            request.Send();
            if (mNotifierView != null)
            {
                mNotifierView.Clear();
            }
        }
    }
    
    public PlayHavenNotifierView mNotifierView;
}
