using UnityEngine;

/// <summary>
/// Public fields only, editable in the Inspector; nothing here changes them.
/// </summary>
public class HealthManager : MonoBehaviour
{

    // Start is called before the first frame update
    public int HP;
    public int vida;


    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {


    }
}
