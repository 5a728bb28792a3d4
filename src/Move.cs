/*
 * Moves, turns and resizes the attached object from a data glove's finger-bend sensors. Start sets
 * a threshold for each sensor and opens the glove. While the glove reports open, Update runs
 * Rotate, Movement and scale each frame. Holding R selects rotation, a bent little finger without
 * R selects resizing, and otherwise the fingers move the object. In each mode an earlier finger in
 * the order index, middle, thumb, ring wins over a later one.
 */
using FDTGloveUltraCSharpWrapper;
using UnityEngine;

public class Move : MonoBehaviour
{

    /// <summary>
    /// Resize step per frame. It starts at 0 and scale() raises it every frame the glove is open;
    /// after 10 seconds each step is about 0.01.
    /// </summary>
    float scale_x;
    float scale_y;
    float scale_z;
    private CfdGlove guanteObject;
    private float deltaRotation = 30.0f;
    private float deltaMovement = 3.0f;
    /// <summary>
    /// Sensor numbers go straight to GetSensorScaled and also index sensibility, so they must stay
    /// within 0..13.
    /// </summary>
    private int thumb_full = 0;
    private int thumb = 1;
    private int thumb_index = 2;
    private int index_full = 3;
    private int index = 4;
    private int index_middle = 5;
    private int middle_full = 6;
    private int middle = 7;
    private int middle_ring = 8;
    private int ring_full = 9;
    private int ring = 10;
    private int ring_little = 11;
    private int little_full = 12;
    private int little = 13;
    float[] sensibility = new float[14];

    // Use this for initialization
    void Start()
    {
        // A scaled reading must exceed these thresholds; entries named for two fingers get the
        // lower 0.6.
        sensibility[thumb_full] = 0.7f;
        sensibility[thumb] = 0.7f;
        sensibility[thumb_index] = 0.6f;
        sensibility[index_full] = 0.7f;
        sensibility[index] = 0.7f;
        sensibility[index_middle] = 0.6f;
        sensibility[middle_full] = 0.7f;
        sensibility[middle] = 0.7f;
        sensibility[middle_ring] = 0.6f;
        sensibility[ring_full] = 0.7f;
        sensibility[ring] = 0.7f;
        sensibility[ring_little] = 0.6f;
        sensibility[little_full] = 0.7f;
        sensibility[little] = 0.7f;
        guanteObject = new CfdGlove();
        try
        {
            // If opening fails, only a warning is logged, and Update acts only when IsOpen reports
            // true.
            guanteObject.Open("USB0");
        }
        catch
        {
            Debug.LogWarning("Glove doesn't detected");
        }
    }
    bool isActive(int sensor)
    {
        // The test is strictly greater, so an index reading of exactly 0.7 counts as inactive.
        return guanteObject.GetSensorScaled(sensor) > sensibility[sensor];
    }
    // Update is called once per frame
    void Update()
    {
        if (guanteObject.IsOpen())
        {
            Rotate();
            Movement();
            scale();
        }
    }

    void Rotate()
    {
        if (Input.GetKey(KeyCode.R))
        {
            if (isActive(index))
            {
                transform.Rotate(new Vector3(deltaRotation, 0, 0) * Time.deltaTime);
            }
            else if (isActive(middle))
            {
                transform.Rotate(new Vector3(-deltaRotation, 0, 0) * Time.deltaTime);
            }
            else if (isActive(thumb))
            {
                transform.Rotate(new Vector3(0, deltaRotation, 0) * Time.deltaTime);
            }
            else if (isActive(ring))
            {
                transform.Rotate(new Vector3(0, -deltaRotation, 0) * Time.deltaTime);
            }
        }

    }

    void Movement()
    {
        // A bent little finger switches to resize mode, so movement stops while it is active.
        if (!isActive(little))
        {
            if (!Input.GetKey(KeyCode.R))
            {
                if (isActive(index))
                {
                    transform.Translate(Vector3.forward * deltaMovement * Time.deltaTime);
                }
                else if (isActive(middle))
                {
                    transform.Translate(Vector3.back * deltaMovement * Time.deltaTime);
                }
                else if (isActive(thumb))
                {
                    transform.Translate(Vector3.left * deltaMovement * Time.deltaTime);
                }
                else if (isActive(ring))
                {
                    transform.Translate(Vector3.right * deltaMovement * Time.deltaTime);
                }
            }
        }
    }

    void scale()
    {
        // The step grows even when nothing is resized, so a later resize moves faster than an
        // early one.
        scale_x += 0.001f * Time.deltaTime;
        scale_y += 0.001f * Time.deltaTime;
        scale_z += 0.001f * Time.deltaTime;
        if (isActive(little))
        {
            if (!Input.GetKey(KeyCode.R))
            {

                if (isActive(index))
                {
                    transform.localScale += new Vector3(scale_x, scale_y, scale_z);
                }

                // The shrink check uses the size less this frame's step, so the scale never shrinks to 0.1
                // or below.
                else if (isActive(middle) && transform.localScale.x - scale_x > 0.1)
                {
                    transform.localScale += new Vector3(-scale_x, -scale_y, -scale_z);
                }
            }
        }

    }
}
