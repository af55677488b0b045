/*
 * Moves the object back and forth between its starting position and that position plus
 * movementvector. It follows a sine wave whose full cycle lasts period seconds.
 */
using UnityEngine;

public class oscillation : MonoBehaviour
{
    Vector3 startingPosition;
    [SerializeField] Vector3 movementvector;
    [Range(0,1)] [SerializeField] float movementFactor;
    [SerializeField] float period;
    // Start is called before the first frame update
    void Start()
    {
        startingPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // A zero or negative period is skipped, which avoids dividing by it.
        if(period<=Mathf.Epsilon) {return;}

        float cycles = Time.time / period;
        const float tau = Mathf.PI* 2 ;
        float sinfactor = Mathf.Sin(tau*cycles);
        // Maps the sine's -1..1 range onto 0..1. At a quarter period the sine is 1, so the full
        // movementvector offset applies.
        movementFactor = (sinfactor + 1f) / 2f;
        Vector3 Offset = movementvector * movementFactor;
        transform.position = startingPosition + Offset;
        
    }
}
