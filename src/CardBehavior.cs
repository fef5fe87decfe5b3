using UnityEngine;

/// <summary>
/// Card that slides off to the left after being clicked, then hides.
/// </summary>
public class CardBehavior : MonoBehaviour
{
    public bool clicked;
    public AudioSource aud;
    // Start is called before the first frame update
    void Start()
    {
        clicked = false;
    }

    /// <summary>
    /// Needs a collider on the card. Plays whichever sound the pack generator assigned.
    /// </summary>
    private void OnMouseDown()
    {
        aud.Play();
        clicked = true;
    }
    // Update is called once per frame
    void Update()
    {
        if(clicked){
            Debug.Log("Clicked");
            // Moves 0.1 units per frame, so the slide speed depends on frame rate.
            transform.position = transform.position + new Vector3(-.1f, 0, 0);
            // Past x = -12 the card is deactivated rather than destroyed.
            if(transform.position.x < -12){
                gameObject.SetActive(false);
            }
        }
        
    }
}
