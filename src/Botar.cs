using UnityEngine;

/// <summary>
/// Pushes the body by velocidadInicial on both x and y.
/// </summary>
public class Botar : MonoBehaviour
{
    public float velocidadInicial;
    private Rigidbody2D rig;
    private bool enJuego;
    // Start is called before the first frame update
    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
    }
    /// <summary>
    /// Force is added every physics step, not once; a negative value pushes down and left.
    /// </summary>
    private void FixedUpdate()
    {
        rig.AddForce(new Vector3(velocidadInicial, velocidadInicial,0f));
    }
}
