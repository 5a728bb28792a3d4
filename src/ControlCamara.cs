/*
 * Turns and moves the attached object each frame from two gamepad sticks. Update calls Rotar and
 * then Mover, and each reads one stick's two axes plus the right trigger. A fully pressed trigger
 * blocks both methods, and each applies at most one axis per frame.
 */
using UnityEngine;

public class ControlCamara : MonoBehaviour {
    /// <summary>
    /// Degrees per second; at 60 fps one frame turns about 50/60 ≈ 0.83 degrees.
    /// </summary>
    private float deltaRotation = 50.0f;
    /// <summary>
    /// Units per second along the object's own axes, since Translate uses local space by default.
    /// </summary>
    private float deltaMovement = 5.0f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        //rotar
        Rotar();
        Mover();
    }

    void Rotar()
    {
        float ejeVertical = Input.GetAxis("PalancaDV");
        float ejeHorizontal = Input.GetAxis("PalancaDH");
        float gatillo = Input.GetAxis("GatilloD");

        // Only a stick pushed to its end counts: positive needs 1, negative needs -0.99 or less.
        // The else-if chain lets vertical win over horizontal.
        if (ejeVertical >= 1 && gatillo != 1)
        {
            transform.Rotate(new Vector3(-deltaRotation, 0, 0)* Time.deltaTime);
            transform.TransformDirection(new Vector3(deltaRotation, deltaRotation, deltaRotation)*Time.deltaTime);
        }
        else if (ejeVertical <= -0.99 && gatillo != 1)
        {
            transform.Rotate(new Vector3(deltaRotation, 0, 0)* Time.deltaTime);
        }
        else if (ejeHorizontal >= 1 && gatillo != 1)
        {
            transform.Rotate(new Vector3(0, -deltaRotation, 0) * Time.deltaTime);
        }
        else if (ejeHorizontal <= -0.99 && gatillo != 1)
        {
            transform.Rotate(new Vector3(0, deltaRotation, 0) * Time.deltaTime);
        }
    }

    void Mover()
    {
        float ejeVertical = Input.GetAxis("PalancaIV");
        float ejeHorizontal = Input.GetAxis("PalancaIH");
        float gatillo = Input.GetAxis("GatilloD");
        if (ejeVertical >= 1 && gatillo != 1)
        {
            transform.Translate(Vector3.forward * deltaMovement * Time.deltaTime);
        }
        else if (ejeVertical <= -0.99 && gatillo != 1)
        {
            transform.Translate(Vector3.back * deltaMovement * Time.deltaTime);
        }
        else if (ejeHorizontal <= -0.99 && gatillo != 1)
        {
            // Unlike Rotar, the negative horizontal case is tested first here.
            transform.Translate(Vector3.left * deltaMovement * Time.deltaTime);
        }
        else if (ejeHorizontal >= 1 && gatillo != 1)
        {
            transform.Translate(Vector3.right * deltaMovement * Time.deltaTime);
        }

    }
}
