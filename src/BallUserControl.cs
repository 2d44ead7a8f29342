using UnityEngine;


[RequireComponent(typeof (Ball))]
public class BallUserControl : MonoBehaviour
{
    private Ball ball;                            // Reference to the ball controller.
    private Vector3 move;
    // the world-relative desired move direction, calculated from the camForward and user input.
    private Transform cam;                       // A reference to the main camera in the scenes transform
    private Vector3 camForward;                 // The current forward direction of the camera
    private bool jump;                           // whether the jump button is currently pressed


    private void Awake()
    {
        // Set up the reference.  
        ball = GetComponent<Ball>();

        // Set up the references.
        if(Camera.main != null)
        {
            cam = Camera.main.transform;
        }	 else
        {
            Debug.LogWarning(
                "Warning: no main camera found. Ball needs a Camera tagged \"MainCamera\", for camera-relative controls.");
            // we use self-relative controls in this case, which probably isn't what the user wants, but hey, we warned them!
        }
    }


    // Update is called once per frame
    private void Update()
    {
        // Get the axis and jump input.
        jump = CrossPlatformInput.GetButton("Jump");

        float h = CrossPlatformInput.GetAxis("Horizontal");
        float v = CrossPlatformInput.GetAxis("Vertical");

        // Calculate camera relative direction to move:
        if (cam != null)
        {
            // Drop the vertical part so a tilted camera still gives a ground-level heading, e.g.
            // (0, -0.6, 0.8) becomes (0, 0, 1) after normalizing.
            camForward = Vector3.Scale(cam.forward, new Vector3(1, 0, 1)).normalized;
            // Normalizing gives any nonzero input full length, so partial stick tilt moves as fast
            // as full tilt; zero input stays zero.
            move = (v*camForward + h* cam.right).normalized;
        }
        else
        {
            // We use world-relative directions in the case of no main camera
            move = (v*Vector3.forward + h*Vector3.right).normalized;
        }
    }


    /// <summary>
    /// Input is sampled in Update and applied here, so the physics step uses the latest values.
    /// </summary>
    private void FixedUpdate()
    {
        // Call the Move function of the ball controller
        ball.Move(move, jump);
    }
}
