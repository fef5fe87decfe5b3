/*
 * Loads the scene named in Scene when clicked, growing to 1.1 times its starting scale while
 * hovered, with the same hover logic as QuitButton.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneTransitionButton : MonoBehaviour
{
    public string Scene;
    
    private Vector3 initialScale;

    private void OnMouseEnter(){
        increaseScale(true);
    }

    private void OnMouseExit(){
        increaseScale(false);
    }
    private void OnMouseDown(){
        // Scene must name a scene in the build settings for LoadScene to find it.
        SceneManager.LoadScene(Scene);
    }

    void Start()
    {
        initialScale = this.transform.localScale;
    }

    void increaseScale(bool status){
        Vector3 newValue = initialScale;
        if(status){
            newValue = initialScale *1.1f;
        }
        this.transform.localScale = newValue;
    }

    void Update()
    {
        
    }
}
