/*
 * Moves the player from the Vertical and Horizontal axes and drives walking animator bools. Update
 * reads input, lets Run turn it into a velocity, applies that to the Rigidbody2D, then picks the
 * animation from the same inputs. Start must find both a Rigidbody2D and an Animator. Run zeroes
 * motion and input while the UI object "thething" is active or PauseMenu.isPaused is set.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    [System.Serializable]
    public class InputSettings
    {

        public float inputDelay = 1f;

        public string FORWARD_AXIS = "Vertical";
        public string SIDE_AXIS = "Horizontal";
    }

    [System.Serializable]
    public class MoveSettings
    {
        public float forwardVel = 1f;
    }

    //check the references
    private Rigidbody2D rBody;

    //variables involving action
    private float forwardInput;
    private float sideInput;


    private Animator anim;
    public InputSettings inputSettings = new InputSettings();
    public MoveSettings moveSettings = new MoveSettings();
    public bool north;
    public bool east;
    public bool south;
    public bool west;
    /// <summary>
    /// Run sets this to 1.3 every frame, whatever the inspector holds.
    /// </summary>
    public float shift;
    private Vector2 velocity = Vector2.zero;

    void Start ()
    {
        //check if player has a Rigidbody2D componenet
        if (GetComponent<Rigidbody2D>()){
            rBody = GetComponent<Rigidbody2D>();
        }
        else{
            Debug.LogError("The Character needs a RigidBody!");
        }
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update ()
    {
        getInput();

        Run();

        // TransformDirection turns the velocity by the object's rotation into world space.
        rBody.velocity = transform.TransformDirection(velocity);

        // Moving left: forward below zero picks walkLfront, forward above zero picks walkL.
        if (sideInput < 0){
            //deactivates walkbackward and walkfront
            anim.SetBool("walkBack", false);
            anim.SetBool("walkFront", false);

            if (forwardInput < 0){
                //walkLfront
                anim.SetBool("walkLfront", true);
                anim.SetBool("walkL", false);

            }
            else if(forwardInput > 0){
                //walkL
                anim.SetBool("walkL", true);
                anim.SetBool("walkLfront", false);
            }
            else if (forwardInput == 0){
                // With no vertical input, walkL stays if it is already set; otherwise walkLfront
                // turns on, so the last facing is kept.
                if(anim.GetBool("walkL")){
                    anim.SetBool("walkL", true);
                }
                else{
                    anim.SetBool("walkLfront", true);
                }
            }
        }
        else if (sideInput > 0){
            //deactivates walkbackward and walkfront
            anim.SetBool("walkBack", false);
            anim.SetBool("walkFront", false);
            
            // Moving right mirrors the left case: up picks walkRback and down picks walkR.
            if(forwardInput > 0){
                //walkRback
                anim.SetBool("walkRback", true);
                anim.SetBool("walkR", false);
 
            }
            else if(forwardInput < 0){
               //walkR
                anim.SetBool("walkR", true);
                anim.SetBool("walkRback", false);
            }
            else if (forwardInput == 0){
                if (anim.GetBool("walkRback"))
                {
                    anim.SetBool("walkRback", true);
                }
                else
                {
                    anim.SetBool("walkR", true);
                }
            }
        }
        else{
            // With no sideways input, all side bools clear; then up picks walkBack, down picks
            // walkFront, and idle clears both.
            anim.SetBool("walkLfront", false);
            anim.SetBool("walkL", false);
            anim.SetBool("walkRback", false);
            anim.SetBool("walkR", false);



            if(sideInput == 0 && forwardInput > 0){
                anim.SetBool("walkBack", true);
            }
            else if (sideInput == 0 && forwardInput < 0)
            {
                anim.SetBool("walkFront", true);
            }
            else{
                anim.SetBool("walkBack", false);
                anim.SetBool("walkFront", false);
            }

            }
        
    }

    /// <summary>
    /// GetAxis gives smoothed values from -1 to 1 and ignores the axis names held in inputSettings.
    /// </summary>
    private void getInput(){
        //gets input from user variables
        forwardInput = Input.GetAxis("Vertical");

        sideInput = Input.GetAxis("Horizontal");

    }

    private void Run(){      
        shift = 1.3f;

        //method run moves the person
        if (!UIManager.Instance.transform.Find("Canvas").transform.Find("thething").gameObject.active && !PauseMenu.isPaused){
            // For example, forwardVel 1 with a full right axis gives x = 1 × 1 × 1.3 = 1.3.
            velocity.y = moveSettings.forwardVel * forwardInput * shift;
            velocity.x = moveSettings.forwardVel * sideInput * shift;
        }
        else{
            velocity.y = 0f;
            velocity.x = 0f;
            // Zeroed inputs send Update into the idle branch, so every walk bool is cleared while
            // blocked.
            forwardInput = 0f;
            sideInput = 0f;
        }
        
       
    }


}
