/*
 * Drives the player's Rigidbody each frame. Holding Space pushes it along its local up axis while
 * engine particles and a sound play. A or D rotates it about the forward axis.
 */
using UnityEngine;

public class movement : MonoBehaviour
{
    AudioSource source;
    
    [SerializeField] float thrust; 
    [SerializeField] float rotateSpeed;

    Rigidbody rb;

    [SerializeField] ParticleSystem mainEngine;
    
    [SerializeField] AudioClip clip;
    

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        source = GetComponent<AudioSource>();
    }
    // Update is called once per frame
    void Update()
    {
        Inputs();
        Rotation();
    }

    private void Inputs() {
        if(Input.GetKey(KeyCode.Space)){
            // Because the force is multiplied by Time.deltaTime, thrust acts as a per-second
            // amount rather than a per-frame one.
            rb.AddRelativeForce(Vector3.up * thrust * Time.deltaTime);
             // The isPlaying checks keep the clip and particles from restarting every frame while
             // Space is held.
             if(!source.isPlaying){
                source.PlayOneShot(clip);
             }
             if(!mainEngine.isPlaying){
                mainEngine.Play();
             }
        } else{
            mainEngine.Stop();
            source.Stop();
        }
    }

    private void Rotation(){
        // D is checked first, so holding both keys rotates only as D does.
        if(Input.GetKey(KeyCode.D)) {
            ApplyRotation(rotateSpeed);
            }
            else if(Input.GetKey(KeyCode.A)) {
            ApplyRotation(-rotateSpeed);
            };
    }
    
    void ApplyRotation(float rotateSpeed){
        // Physics rotation is frozen while the transform is turned by hand, then unfrozen again.
        rb.freezeRotation = true;
        // Positive rotateSpeed turns about -forward, so D turns one way and A, which passes the
        // negated value, turns the other way.
        transform.Rotate(-Vector3.forward * rotateSpeed * Time.deltaTime);
        rb.freezeRotation = false;
    } 
}
