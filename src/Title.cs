using UnityEngine;

public class Title : MonoBehaviour
{
    private Animator animator;
    public GameObject gameTitle;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Invoke is scheduled again every frame, so many destroy calls queue up; they only take
        // effect from eight seconds on.
        Invoke("destroyTitle", 8f);
    }

    public void destroyTitle()
    {
        Destroy(gameTitle);
    }
}
