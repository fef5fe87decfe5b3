/*
 * Quits the application when clicked and grows to 1.1 times its starting scale while the mouse is
 * over it.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour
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
        Application.Quit();
    }

    void Start()
    {
        initialScale = this.transform.localScale;
    }

    /// <summary>
    /// Always scales from the value saved in Start, so repeated enter events don't compound.
    /// </summary>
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
