using UnityEngine;

/// <summary>
/// Persistent holder of the chosen character; only the first instance survives scene loads.
/// </summary>
public class Datos : MonoBehaviour
{
    public static Datos datos;

    public GameObject player00, player01, player02, player03, player04, player05, player06, player07;

    void Awake()
    {
        if(datos == null)
        {
            datos = this;
            DontDestroyOnLoad(gameObject);
        }
        else if(datos != this)
        {
            // Later copies, such as the one from reloading the first scene, remove themselves.
            Destroy(gameObject);
        }
    }



    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
